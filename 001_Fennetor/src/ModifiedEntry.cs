/*
 * Parses an entry by walking the buffer sequentially: a 32-bit size, a 32-bit modification time
 * and 16-bit attributes, all little-endian, then an ASCII name.
 */
using System;
using Fennetor.IO;

[Serializable]
internal sealed class ModifiedEntry : RecordEntry
{
    private long _size;

    public long Size
    {
        get { return _size; }
        private set { _size = value; }
    }

    private ushort _attributes;

    public ushort Attributes
    {
        get { return _attributes; }
        private set { _attributes = value; }
    }

    /// <summary>
    /// Folder name.
    /// </summary>
    private string _name;

    public string FullName
    {
        get { return _name; }
        private set { _name = value; }
    }

    public ModifiedEntry(byte[] value, int offset)
        : base(value, offset)
    {
        // The cursor starts at the offset argument rather than this.Offset, and advances past each
        // field once it is read.
        int pos = offset;
        // Each field is bounds-checked before reading; the first one that does not fit stops
        // parsing, leaving later properties at their defaults.
        if (!ByteArrayHelper.IsOutOfRange(value, pos, 4))
        {
            Size = EndianConverter.ReadUInt32LittleEndian(value, pos);
            pos += 4;
        }
        else
            return;

        if (!ByteArrayHelper.IsOutOfRange(value, pos, 4))
        {
            ModificationTime = ToDateTime(EndianConverter.ReadUInt32LittleEndian(value, pos));
            pos += 4;
        }
        else
            return;

        if (!ByteArrayHelper.IsOutOfRange(value, pos, 2))
        {
            Attributes = EndianConverter.ReadUInt16LittleEndian(value, pos);
            pos += 2;
        }
        else
            return;

        string str;

        ReadAsciiString(value, pos, out str);

        // FullName and Name both hold the same ASCII string.
        FullName = str;
        Name = str;
    }
}
