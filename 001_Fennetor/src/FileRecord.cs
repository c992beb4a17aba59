/*
 * Parses a versioned extension record that follows ExtensionHeader, reading two timestamps, an
 * identifier, a code, a name and a title from fixed offsets. Fields are read in order, and the
 * version decides which optional blocks are present or skipped. A range check comes before most
 * reads and ends parsing early, which leaves every later property null, Title included.
 */
using Fennetor.IO;
using System;
using System.Security.Cryptography;
using System.Text;

internal sealed class FileRecord : ExtensionHeader
{
    private const int HighPartFactor = 16777216;

    public const uint Signature = 3203334148u;

    public static readonly byte[] MagicBytes = new byte[]
    {
        4,
        0,
        239,
        190
    };

    public const int HighPartLength = 4;

    public string Name
    {
        get;
        private set;
    }

    public string Title
    {
        get;
        private set;
    }

    public ulong? Identifier
    {
        get;
        private set;
    }

    public int? Code
    {
        get;
        private set;
    }

    public DateTime? CreatedAt
    {
        get;
        private set;
    }

    public DateTime? AccessedAt
    {
        get;
        private set;
    }


    /// <summary>
    /// Worked offsets for version 9 at index 0: timestamps at 8 and 12, identifier at 20, code at
    /// 26, title marker at 36, name at 46.
    /// </summary>
    public FileRecord(byte[] source, int index) : base(source, index)
    {
        index += HeaderLength;
        if (ByteArrayHelper.IsOutOfRange(source, index, 4))
        {
            return;
        }
        AccessedAt = new DateTime?(RecordEntry.FromFatDateTime(EndianConverter.ReadUInt32LittleEndian(source, index)));
        index += 4;
        if (ByteArrayHelper.IsOutOfRange(source, index, 4))
        {
            return;
        }
        CreatedAt = new DateTime?(RecordEntry.FromFatDateTime(EndianConverter.ReadUInt32LittleEndian(source, index)));
        index += 4;
        index += 2;
        // Version 7 and above carry a 2-byte gap, a 6-byte identifier, a 2-byte code and 8 skipped
        // bytes.
        if (ExtensionVersion >= (uint)KnownVersion.Version7)
        {
            index += 2;
            if (ByteArrayHelper.IsOutOfRange(source, index, 6))
            {
                return;
            }
            Identifier = new ulong?(GetRuns(source, index));
            index += 6;
            if (ByteArrayHelper.IsOutOfRange(source, index, 2))
            {
                return;
            }
            Code = new int?(EndianConverter.ReadUInt16LittleEndian(source, index));
            index += 2;
            index += 8;
        }
        ushort titleMarker = 0;
        if (ExtensionVersion >= (uint)KnownVersion.Version3)
        {
            if (ByteArrayHelper.IsOutOfRange(source, index, 2))
            {
                return;
            }
            titleMarker = EndianConverter.ReadUInt16LittleEndian(source, index);
            index += 2;
        }
        // Version 9 skips 4 bytes on top of the 4 that version 8 skips; versions 3 to 7 skip none
        // here.
        index += ExtensionVersion >= (uint)KnownVersion.Version9 ? 4 : 0;
        index += ExtensionVersion >= (uint)KnownVersion.Version8 ? 4 : 0;
        if (ExtensionVersion >= (uint)KnownVersion.Version3)
        {
            Name = NameDecoder.DecodeStringAt(source, index);
            // Advances past the name and its end-of-string character. With a version below 3,
            // Name stays null.
            index += (Name.Length + 1) * 2;
        }
        string title = string.Empty;
        // A zero marker leaves Title empty; versions 3 to 6 instead decode ASCII from index to the
        // end of the array.
        if (ExtensionVersion >= (uint)KnownVersion.Version7 && titleMarker > 0)
        {
            title = NameDecoder.DecodeStringAt(source, index);
        }
        else if (ExtensionVersion >= (uint)KnownVersion.Version3 && titleMarker > 0)
        {
            title = NameDecoder.DecodeWithEncodingRange(source, index, source.Length, Encoding.ASCII);
        }
        Title = title;
    }

    private static ulong GetRuns(byte[] data, int offset)
    {
        uint num = EndianConverter.ReadUInt32LittleEndian(data, offset);
        ushort num2 = EndianConverter.ReadUInt16LittleEndian(data, offset + 4);
        // Combines a 4-byte low part with a 2-byte part scaled by 16777216; for low 5 and high 2
        // the result is 5 + 2 × 16777216 = 33554437.
        if (num2 == 0)
        {
            return num;
        }
        return (ulong)num + (ulong)num2 * 16777216uL;
    }
}
