using System.Collections.Generic;

/// <summary>
/// Base of the carvers: registers its signatures with the chunk cache, gets each segment where one
/// of them occurs, reads the bytes around it from the sliding window and reports the ranges it
/// carves to the handlers attached through <see cref="IChangeNotifier"/>.
/// </summary>
public abstract partial class SignatureScanner : IChangeNotifier
{
    private readonly IList<byte[]> signatures;
    private NotificationToken rangeFound;

    protected SignatureScanner(IList<byte[]> signatures)
    {
        this.signatures = signatures;
    }

    /// <summary>The window over the stream being scanned; set while Search runs.</summary>
    protected IDataStream Accumulator { get; private set; }

    /// <summary>The byte patterns to look for; by default those given to the constructor.</summary>
    protected virtual IEnumerable<byte[]> GetSignatures()
    {
        return signatures;
    }

    /// <summary>Called with each segment that starts at one of the signatures.</summary>
    protected abstract void HandleChunk(SegmentTransfer segment);

    public void Attach(NotificationToken token)
    {
        rangeFound += token;
    }

    public void Detach(NotificationToken token)
    {
        rangeFound -= token;
    }

    /// <summary>
    /// Registers every signature with the cache; the cache calls back for each match while the
    /// source is read.
    /// </summary>
    public void Search(ChunkCache chunkCache, IDataStream window)
    {
        Accumulator = window;
        foreach (byte[] signature in GetSignatures())
        {
            chunkCache.AddChunk(signature, HandleChunk);
        }
    }

    /// <summary>Forgets the window and the attached handlers, so the scanner can run again.</summary>
    public void Reset()
    {
        Accumulator = null;
        rangeFound = null;
    }

    /// <summary>Queues the segment on the window, which calls its callback once its bytes have been read.</summary>
    protected void Scan(SegmentTransfer segment)
    {
        Accumulator.Write(segment);
    }

    /// <summary>The index of the first occurrence of pattern in data at or after start, or -1.</summary>
    protected int FindMatch(byte[] pattern, byte[] data, int start)
    {
        if (pattern == null || data == null || pattern.Length == 0)
            return -1;
        for (int i = start; i <= data.Length - pattern.Length; i++)
        {
            int j = 0;
            while (j < pattern.Length && data[i + j] == pattern[j])
                j++;
            if (j == pattern.Length)
                return i;
        }
        return -1;
    }

    /// <summary>Reports a carved range to the attached handlers.</summary>
    protected void RaiseMatch(long offset, long length)
    {
        rangeFound?.Invoke(new ByteRange(this, offset, length));
    }
}
