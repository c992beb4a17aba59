/*
 * Finds registered byte patterns in incoming buffers and hands each hit to the token registered
 * with that pattern. AddChunk adds patterns and discards the search structure, which GetTransfer
 * rebuilds over all patterns on its next search. With a data source, each item-changed event is
 * searched and the token of every match is invoked. A cache built without a source is closed, and
 * Read returns the position of a single match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

public class ChunkCache : IDisposable
{
    class ChunkEntry
    {
        public Guid Id;
        public byte[] Data;
        public ProgressToken Source;
    }

    private IChunkSource _chunkSource;
    private readonly Fennetor.Core.Logging.IBasicLogger _logger;
    private IItemSource _dataSource;
    private readonly TaskStatusAccumulator _status;

    internal bool IsClosed
    {
        get; private set;
    }

    private readonly Dictionary<Guid, ChunkEntry> _registeredRanges = new Dictionary<Guid, ChunkEntry>();

    public ChunkCache(IItemSource dataSource, Fennetor.Core.Logging.IBasicLogger logger, TaskStatusAccumulator status)
    {
        _dataSource = dataSource;
        _dataSource.SubscribeItemChanged(OnReadRequested);
        _logger = logger;
        _status = status;
    }

    public ChunkCache(Fennetor.Core.Logging.IBasicLogger logger, TaskStatusAccumulator status)
    {
        IsClosed = true;
        _logger = logger;
        _status = status;
    }

    public void AddChunk(byte[] bytes, ProgressToken token)
    {
        if (bytes == null)
            throw new ArgumentNullException(nameof(bytes));
        var record = new ChunkEntry
        {
            Id = Guid.NewGuid(),
            Data = bytes,
            Source = token,
        };
        _registeredRanges.Add(record.Id, record);
        // Dropping the searcher makes the next GetTransfer rebuild it so the new pattern is
        // included.
        _chunkSource = null;
    }

    private SegmentTransfer GetTransfer(object sender, byte[] buffer, long position, int offset, int length)
    {
        if (buffer == null)
        {
            _logger?.LogMessage("No data in cache for offset {0}", position);
            return null;
        }

        // The searcher is built from the patterns registered so far and is rebuilt on the next
        // search after a chunk is added.
        var source = _chunkSource ?? (_chunkSource = new PatternSearcher(_registeredRanges.Values.Select(entry => new GuidPayload(entry.Data, entry.Id)).ToArray()));

        IEnumerable<EntryKey> keys = IsClosed
            ? new[] { source.ReadChunk(buffer, offset, length) }
            : source.ReadChunks(buffer, offset, length);

        foreach (var key in keys)
        {
            // Negative values mark keys that are not a match and are skipped.
            if (key.Id() < 0)
                continue;
            var entry = _registeredRanges[key.Owner().Identifier];
            // The match offset is added to the stream position, so a hit 12 bytes into a buffer
            // read at 4096 yields a transfer at 4108.
            var transfer = new SegmentTransfer(position + key.Id(), entry.Data, entry.Source, _logger);
            if (IsClosed)
                return transfer;
            // Each token runs through SafeInvoker with OnFailure as the callback that marks a
            // failure on the status accumulator.
            SafeInvoker.RunWithLogger(_logger, () => entry.Source.Invoke(transfer), OnFailure, null);
        }

        return null;
    }

    public int Read(byte[] buffer, int offset)
    {
        if (buffer == null)
            return -1;
        var transfer = GetTransfer(this, buffer, 0L, offset, buffer.Length);
        if (transfer == null)
            return -1;
        // Position starts at 0 here, so the result is the match offset within the buffer; an open
        // cache gets null from GetTransfer and so returns -1.
        return (int)transfer.Position;
    }

    public void OnReadRequested(object sender, DataChunkEventArgs e)
    {
        GetTransfer(sender, e.Buffer, e.Position, 0, e.Count);
    }

    public void Dispose()
    {
        if (_dataSource != null)
        {
            _dataSource.UnsubscribeItemChanged(OnReadRequested);
            _dataSource = null;
        }
        _registeredRanges.Clear();
        _chunkSource = null;
    }

    private void OnFailure()
    {
        _status.FailureOccurred();
    }
}
