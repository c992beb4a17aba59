using System;
using System.Collections.Generic;

/// <summary>
/// A record type of the native SQLite reader that can also be carved out of the database's
/// unallocated space and free blocks: it hands the reader a resolver that reads its records from
/// those regions.
/// </summary>
internal interface ISequenceProvider<T>
{
    /// <summary>The reader of carved records, or null when the type carves nothing.</summary>
    Func<FileChunkReader, ISequenceProvider<T>, IEnumerable<T>> GetResolver();
}
