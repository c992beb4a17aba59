using System.Runtime.InteropServices;

/// <summary>
/// The first 44 bytes of an EVTX file header: the "ElfFile\0" signature, the first and last chunk
/// numbers, the next record id, the header size (128), the minor and major version (3) and the
/// header block size (4096), then the chunk count.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct RawHeader
{
    public ulong Part1;
    public ulong FirstChunk;
    public ulong LastChunk;
    public ulong NextRecordId;
    public uint Size;
    public ushort Kind;
    public ushort Flags;
    public ushort Reserved1;
    public ushort ChunkCount;
}
