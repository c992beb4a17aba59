using Fennetor.IO;

/// <summary>
/// Picks the reader of a shell item whose class byte is 0, by the signature the item carries:
/// a game folder item ("GFSI" at offset 4), an MTP file entry (0x07192006 at offset 6) or an MTP
/// volume (0x10312005 at offset 6). Any other such item gives null.
/// </summary>
internal static class RecordFactory
{
    private const uint GameFolderSignature = 0x49534647;

    private const uint MtpFileEntrySignature = 0x07192006;

    private const uint MtpVolumeSignature = 0x10312005;

    public static RecordEntry Create(byte[] data, int offset)
    {
        if (!ByteArrayHelper.IsOutOfRange(data, offset + 4, 4)
            && EndianConverter.ReadUInt32LittleEndian(data, offset + 4) == GameFolderSignature)
        {
            return new GuidEntry(data, offset);
        }
        if (ByteArrayHelper.IsOutOfRange(data, offset + 6, 4))
        {
            return null;
        }
        switch (EndianConverter.ReadUInt32LittleEndian(data, offset + 6))
        {
            case MtpFileEntrySignature:
                return new TimedEntry(data, offset);
            case MtpVolumeSignature:
                return new KeywordEntry(data, offset);
            default:
                return null;
        }
    }
}
