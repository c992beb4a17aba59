using System.Collections.Generic;

/// <summary>Finds registered byte patterns in a buffer between two positions.</summary>
public interface IChunkSource
{
    /// <summary>The first match in the range, or null.</summary>
    EntryKey ReadChunk(byte[] data, long start, long end);

    /// <summary>Every match in the range.</summary>
    IEnumerable<EntryKey> ReadChunks(byte[] data, long start, long end);
}
