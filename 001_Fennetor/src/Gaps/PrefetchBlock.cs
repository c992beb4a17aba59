using System;

/// <summary>
/// One file metrics entry of a prefetch file: where the file's name lies in the names block, its
/// flags and, after Windows XP, the NTFS reference of the file.
/// </summary>
public sealed class PrefetchBlock
{
    public PrefetchBlock(byte[] data, bool isXp)
    {
        int offset = isXp ? 8 : 12;
        NameOffset = BitConverter.ToInt32(data, offset);
        NameLength = BitConverter.ToInt32(data, offset + 4);
        Flags = BitConverter.ToInt32(data, offset + 8);
        if (!isXp && data.Length >= offset + 20)
        {
            byte[] reference = new byte[8];
            Buffer.BlockCopy(data, offset + 12, reference, 0, 8);
            Reference = new FileReference(reference);
        }
    }

    public int NameOffset { get; }

    public int NameLength { get; }

    public int Flags { get; }

    /// <summary>Null in Windows XP files, which keep no reference.</summary>
    public FileReference Reference { get; }
}
