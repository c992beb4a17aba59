/*
 * Keeps the most recent stream data from an item source in a fixed 10 MiB window and lets pending
 * segment transfers consume it as it arrives. OnDataRead appends each chunk, shifting out the
 * oldest bytes when the window fills. It then advances every queued transfer by the new byte count
 * and drops those that finish. Write serves a transfer from the bytes already cached and queues it
 * if unfinished; ReadBytes and ReadByte copy from the window and report failure for offsets
 * outside it.
 */
using System;
using System.Collections.Generic;

public sealed class SlidingWindowCache : IDataStream, IDisposable
{
    private readonly Fennetor.Core.Logging.IBasicLogger _logger;
    private readonly EvidenceCenter.Base.TaskStatusAccumulator _status;
    private IItemSource _source;
    public const int BufferCapacity = 10 * 1024 * 1024; // 10MiB
    private long _cacheStart; // start offset of the cached data
    private int _cacheLength; // length of the cache

    public Fennetor.Core.Logging.IBasicLogger Logger => _logger;

    public EvidenceCenter.Base.TaskStatusAccumulator Progress => _status;

    private readonly List<SegmentTransfer> _ranges = new List<SegmentTransfer>();
    private byte[] _cache = new byte[BufferCapacity];

    public SlidingWindowCache(IItemSource dataSource, Fennetor.Core.Logging.IBasicLogger logger, EvidenceCenter.Base.TaskStatusAccumulator status)
    {
        if (dataSource == null)
        {
            throw new ArgumentNullException(nameof(dataSource));
        }
        dataSource.SubscribeItemChanged(OnDataRead);
        _source = dataSource;
        _logger = logger;
        _status = status;
    }

    void OnDataRead(object sender, DataChunkEventArgs e)
    {
        var readTotal = e.Count;
        // check for EOF
        if (readTotal <= 0 || e.IsLast)
        {
            Logger.Trace("End of stream reached");
            ResetCache(0, true);
            return;
        }

        // When the new chunk would reach capacity, the oldest readTotal bytes are dropped: with
        // 10,000,000 cached and 600,000 arriving, 9,400,000 remain and _cacheStart moves up by
        // 600,000 before the append.
        if (_cacheLength + readTotal >= _cache.Length)
        {
            // shift cached data at the beginning of the cache
            Buffer.BlockCopy(_cache, readTotal, _cache, 0, _cache.Length - readTotal);
            _cacheLength -= readTotal;
            _cacheStart += readTotal;
        }
        Array.Copy(e.Buffer, 0, _cache, _cacheLength, readTotal);
        _cacheLength += readTotal;
        ResetCache(readTotal);
    }

    private void ResetCache(int readTotal, bool eof = false)
    {
        for (var i = 0; i < _ranges.Count; i++)
        {
            var range = _ranges[i];
            // At end of stream, Advance(0) runs only for ranges that TryComplete did not finish.
            if ((eof && range.TryComplete()) || range.Advance(readTotal))
            {
                // Decrementing i keeps the loop on the element that moved into the removed slot.
                _ranges.RemoveAt(i--);
            }
        }
    }

    public void Write(SegmentTransfer range)
    {
        var completed = false;
        if (range.Position >= _cacheStart && range.Position < _cacheStart + _cacheLength)
        {
            // The transfer gets every cached byte from its position onward; with start 1000,
            // length 500 and position 1200 that is 300 bytes.
            completed = range.Advance(_cacheLength - (int)(range.Position - _cacheStart));
        }
        if (!completed)
        {
            _ranges.Add(range);
        }
    }

    public byte[] ReadBytes(long offset, long count)
    {
        if (count < 0 || count > BufferCapacity)
        {
            return null;
        }
        var result = new byte[count];
        // Bytes past the cached data stay zero, since ReadCache may copy fewer than count.
        return ReadCache(result, offset, count) == -1 ? null : result;
    }
    public byte ReadByte(long offset)
    {
        if (offset < _cacheStart || offset >= _cacheStart + _cacheLength)
        {
            Logger.LogError("Requested offset is not inside cache. Offset: {0}", offset);
            _status.FailureOccurred();
            return 0;
        }
        var offsetInCache = offset - _cacheStart;
        return _cache[offsetInCache];
    }
    private long ReadCache(byte[] bytes, long offset, long length)
    {
        if (offset < _cacheStart || offset >= _cacheStart + _cacheLength)
        {
            Logger.LogError(
                "Requested data range is not inside cache. Offset: {0}, Length: {1}, cache start: {2}, cache length: {3}",
                offset,
                length,
                _cacheStart,
                _cacheLength);
            _status.FailureOccurred();
            return -1;
        }
        var offsetInCache = offset - _cacheStart;
        // The copy is bounded by the valid length, so only cached data is copied.
        var readFromCache = Math.Min(length, _cacheLength - offsetInCache);
        Array.Copy(_cache, offsetInCache, bytes, 0L, readFromCache);
        return readFromCache;
    }

    public void Dispose()
    {
        // Unsubscribing first stops further OnDataRead calls from touching the cache being
        // released.
        _source.UnsubscribeItemChanged(OnDataRead);
        _source = null;
        _cache = null;
        _ranges.Clear();
    }
}
