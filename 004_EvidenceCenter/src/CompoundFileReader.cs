using System;
using System.Collections.Generic;
using System.IO;
using OpenMcdf;

/// <summary>
/// Read-only access to a compound file.
/// </summary>
public sealed class CompoundFileReader : IDisposable
{
    private CompoundFile found;

    /// <summary>
    /// Opens the compound file from the stream. An invalid file leaves the reader empty.
    /// </summary>
    public CompoundFileReader(Stream stream, bool usePersistentCache = false)
    {
        try
        {
            found = new CompoundFile(stream, CFSUpdateMode.ReadOnly, usePersistentCache ? CFSConfiguration.Default : CFSConfiguration.LeaveOpen);
        }
        catch (CFException)
        {
            LetsDefine();
        }
     
    }

    /// <summary>
    /// Gets the root storage.
    /// </summary>
    public CFStorage RootStorage => found?.RootStorage;


    /// <summary>
    /// Gets all streams of the file, or null if they cannot be read.
    /// </summary>
    public IReadOnlyCollection<CFStream> GetAllStreams()
    {
        if (RootStorage == null)
        {
            return null;
        }

        StreamCollector collector;
        try
        {
            collector = new StreamCollector();
            collector.streams = new List<CFStream>();
            RootStorage.VisitEntries(collector.CollectStream, true);
        }
        catch (CFException)
        {
            return null;
        }

        return collector.streams;
    }

    /// <summary>
    /// Attempts to get the stream with the specified name from the root storage.
    ///</summary>
    public bool TryGetStream2(string name, out CFStream fromBefore)
    {
        return RootStorage.TryGetStream(name, out fromBefore);
    }

    public void Dispose()
    {
        LetsDefine();
    }

    private void LetsDefine()
    {
        if (this.found != null)
        {
            this.found.Close();
        }

        found = null;
    }

    private sealed class StreamCollector
    {
        public List<CFStream> streams;

        internal void CollectStream(CFItem item)
        {
            if (item is CFStream stream)
                streams.Add(stream);
        }
    }
}
