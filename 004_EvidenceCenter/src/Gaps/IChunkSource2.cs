using System.Collections.Generic;

/// <summary>A file signature: how many leading bytes it needs and whether a buffer matches it.</summary>
public interface IChunkSource2
{
    int ChunkCount();

    bool TryAppend(byte[] data);

    IReadOnlyCollection<byte[]> Chunks();
}
