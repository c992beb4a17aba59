using System;

/// <summary>
/// An NTFS file reference as a prefetch file stores it: the MFT entry number in the low 48 bits,
/// the entry's sequence number in the high 16.
/// </summary>
public sealed class FileReference
{
    public FileReference(byte[] data)
    {
        ulong value = BitConverter.ToUInt64(data, 0);
        MftEntry = (long)(value & 0x0000FFFFFFFFFFFFUL);
        SequenceNumber = (int)(value >> 48);
    }

    public long MftEntry { get; }

    public int SequenceNumber { get; }
}
