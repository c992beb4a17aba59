using System;
using System.Collections.Generic;
using System.IO;
using OpenMcdf;

/// <summary>
/// Read-only access to a compound file.
/// </summary>
public sealed class CompoundFileReader : IDisposable
{
    private OpenMcdf.RootStorage found;

    /// <summary>
    /// Opens the compound file from the stream. An invalid file leaves the reader empty.
    /// </summary>
    public CompoundFileReader(Stream stream, bool usePersistentCache = false)
    {
        try
        {
            found = OpenMcdf.RootStorage.Open(stream, usePersistentCache ? StorageModeFlags.None : StorageModeFlags.LeaveOpen);
        }
        catch (OpenMcdf.FileFormatException)
        {
            LetsDefine();
        }
     
    }

    /// <summary>
    /// Gets the root storage.
    /// </summary>
    public Storage RootStorage => found;


    /// <summary>
    /// Gets all streams of the file, or null if they cannot be read.
    /// </summary>
    public IReadOnlyCollection<CfbStream> GetAllStreams()
    {
        if (RootStorage == null)
        {
            return null;
        }

        StreamCollector collector;
        try
        {
            collector = new StreamCollector();
            collector.streams = new List<CfbStream>();
            collector.CollectStreams(RootStorage);
        }
        catch (OpenMcdf.FileFormatException)
        {
            return null;
        }

        return collector.streams;
    }

    /// <summary>
    /// Attempts to get the stream with the specified name from the root storage.
    ///</summary>
    public bool TryGetStream2(string name, out CfbStream fromBefore)
    {
        return RootStorage.TryOpenStream(name, out fromBefore);
    }

    public void Dispose()
    {
        LetsDefine();
    }

    private void LetsDefine()
    {
        if (this.found != null)
        {
            this.found.Dispose();
        }

        found = null;
    }

    private sealed class StreamCollector
    {
        public List<CfbStream> streams;

        // Walks the whole tree: the streams of this storage and of every storage below it.
        internal void CollectStreams(Storage storage)
        {
            foreach (EntryInfo entry in storage.EnumerateEntries())
            {
                if (entry.Type == EntryType.Stream)
                    streams.Add(storage.OpenStream(entry.Name));
                else if (entry.Type == EntryType.Storage)
                    CollectStreams(storage.OpenStorage(entry.Name));
            }
        }
    }
}
