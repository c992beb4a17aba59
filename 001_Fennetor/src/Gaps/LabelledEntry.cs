using System;
using Fennetor.IO;

/// <summary>
/// A users' files folder delegate item (class 0x74). After the "CFSF" signature at offset 6 comes
/// a sub item of its own size (offset 10) laid out as a directory entry: file size, FAT
/// modification time, attributes and the code-page name. Then the delegate and item class GUIDs
/// (32 bytes) and the file entry extension block, whose long name names the item when it has one.
/// </summary>
[Serializable]
internal sealed class LabelledEntry : RecordEntry
{
    private const uint Signature = 0x46534643;
    private const int SignatureIndex = 6;
    private const int SubItemSizeIndex = 10;
    private const int ModificationIndex = 18;
    private const int NameIndex = 24;
    private const int GuidsLength = 32;

    public LabelledEntry(byte[] value, int offset)
        : base(value, offset)
    {
        if (ByteArrayHelper.IsOutOfRange(value, this.Offset + NameIndex, 1)
            || EndianConverter.ReadUInt32LittleEndian(value, this.Offset + SignatureIndex) != Signature)
            return;

        int subItemEnd = this.Offset + SubItemSizeIndex + 2 + EndianConverter.ReadUInt16LittleEndian(value, this.Offset + SubItemSizeIndex);
        ModificationTime = ToDateTime(EndianConverter.ReadUInt32LittleEndian(value, this.Offset + ModificationIndex));

        string str;
        ReadAsciiString(value, this.Offset + NameIndex, out str);
        Name = str;

        int extensionIndex = subItemEnd + GuidsLength;
        if (ByteArrayHelper.IsOutOfRange(value, extensionIndex, 8)
            || EndianConverter.ReadUInt32LittleEndian(value, extensionIndex + 4) != FileRecord.Signature)
            return;

        var folder = new FileRecord(value, extensionIndex);
        Children.Add(folder);
        CreationTime = folder.AccessedAt;
        AccessTime = folder.CreatedAt;
        if (!string.IsNullOrEmpty(folder.Name))
            Name = folder.Name;
    }
}
