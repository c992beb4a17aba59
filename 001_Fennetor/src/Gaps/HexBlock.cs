/// <summary>
/// One entry of a registry key's list of subkeys: the offset of the subkey's cell and, in the
/// hashed lists, the hash bytes that follow it (empty otherwise).
/// </summary>
public sealed class HexBlock
{
    public HexBlock(uint cellOffset, byte[] hash)
    {
        CellOffset = cellOffset;
        Hash = hash;
    }

    public uint CellOffset { get; }

    public byte[] Hash { get; }
}
