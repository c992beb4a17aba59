using System;
using Fennetor.IO;

/// <summary>
/// A URI item (class 0x61): flags at offset 3 (0x80: the URI is UTF-16), the size of a data
/// block at offset 4 (the block follows it), then the URI, which names the item.
/// </summary>
[Serializable]
internal sealed class KindedEntry : RecordEntry
{
    private const int FlagsIndex = 3;
    private const int DataSizeIndex = 4;
    private const byte UnicodeFlag = 0x80;

    public KindedEntry(byte[] value, int offset)
        : base(value, offset)
    {
        if (ByteArrayHelper.IsOutOfRange(value, this.Offset + DataSizeIndex, 2))
            return;

        byte flags = value[this.Offset + FlagsIndex];
        int uriIndex = this.Offset + DataSizeIndex + 2 + EndianConverter.ReadUInt16LittleEndian(value, this.Offset + DataSizeIndex);

        string uri;
        if ((flags & UnicodeFlag) != 0)
            ReadString(value, uriIndex, out uri);
        else
            ReadAsciiString(value, uriIndex, out uri);
        Name = uri;
    }
}
