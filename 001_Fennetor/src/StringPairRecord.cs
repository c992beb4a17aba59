/*
 * Reads up to two length-prefixed UTF-16 text values from a record and uses the first as the
 * record's name. The second is looked for only when the first was read. Each value has trailing
 * NULs trimmed and is then URL-unescaped.
 */
using System;
using System.Text;

internal class StringPairRecord : RecordEntry
{
    private const int ValueHeaderSize = 20;
    private readonly string firstValue;
    private readonly string secondValue;

    public string GetFirstValue()
    {
        return firstValue;
    }

    public string GetSecondValue()
    {
        return secondValue;
    }

    public StringPairRecord(byte[] data, int offset)
        : base(data, offset)
    {
        // Placeholder name kept when the first size field fails MatchesTypeCodeFour.
        base.Name = ProfileHelper.TransformText("", 1);
        int length = data.Length;
        int position = offset + 20;
        if (RecordEntry.MatchesTypeCodeFour(length, position))
        {
            uint size = EndianConverter.ReadUInt32LittleEndian(data, position);
            firstValue = ReadValue(data, position, size);
            base.Name = GetFirstValue();
            // The next size field is at position + size + 20; for example, 120 + 40 + 20 = 180.
            position = position + (int)size + 20;
            if (RecordEntry.MatchesTypeCodeFour(length, position))
            {
                size = EndianConverter.ReadUInt32LittleEndian(data, position);
                secondValue = ReadValue(data, position, size);
            }
        }
    }

    /// <summary>
    /// Clamps size to the bytes left after AddFour; for example, at offset 24 in a 30-byte buffer,
    /// size 10 becomes 6, giving three UTF-16 characters. A size above int.MaxValue turns negative
    /// in the cast and yields an empty string.
    /// </summary>
    private static string ReadValue(byte[] data, int offset, uint size)
    {
        int length = data.Length;
        offset = RecordEntry.AddFour(offset);
        int count = (int)size;
        if (offset + count > length)
        {
            count = length - offset;
        }
        if (count <= 0)
        {
            return string.Empty;
        }
        return Uri.UnescapeDataString(Encoding.Unicode.GetString(data, offset, count).TrimEnd('\0'));
    }
}
