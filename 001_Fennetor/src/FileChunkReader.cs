/*
 * Reads every listed extent and then every journal segment from a file, in list order, and hands
 * each block of bytes to subscribers of a chunk event. After each block it calls the progress
 * callbacks with a running item index. Subscribers and progress callbacks are stored in delegate
 * fields that are updated without locks through compare-and-swap loops. Handlers must be attached
 * before IsReady runs, because that call does all the reading at once, and Dispose clears both
 * delegate fields.
 */
using Fennetor.Core.Logging;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Resources;
using System.Runtime.Remoting.Lifetime;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using OpenMcdf;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Drawing.Imaging;
using Fennetor.A;
public sealed class FileChunkReader : IItemSource, IItemObserver, System.IDisposable {
    /// <summary>
    /// Either list may be null; TotalCount and IsReady then treat it as empty.
    /// </summary>
    private readonly System.Collections.Generic.IList<Extent> extents;
    private readonly System.Collections.Generic.IList<JournalSegment> segments;
    private readonly Fennetor.IO.FileInfo file;
    private readonly ITaskLogger logger;
    /// <summary>
    /// Multicast delegate built up by OnAdded and removed from by OnRemoved, invoked with an item
    /// index and a speed value.
    /// </summary>
    private ItemToken progressCallback;
    private System.EventHandler<DataChunkEventArgs> chunkRead;
    /// <summary>
    /// Holds the file offset of the entry most recently read, set just before each seek.
    /// </summary>
    private long position;
    [NonSerialized]
    internal string cacheKey;
    public void OnAdded(ItemToken token) {
        ItemToken gzVar = progressCallback;
        ItemToken gzVar2;
        // Lock-free update: build the combined delegate from a snapshot and store it only if the
        // field still holds that snapshot; if another thread changed it in between, retry with the
        // newer value.
        do {
            gzVar2 = gzVar;
            ItemToken value = (ItemToken)Delegate.Combine(gzVar2, token);
            gzVar = Interlocked.CompareExchange(ref progressCallback, value, gzVar2);
        }
        while (gzVar != gzVar2);
    }
    public void OnRemoved(ItemToken token) {
        ItemToken gzVar = progressCallback;
        ItemToken gzVar2;
        do {
            gzVar2 = gzVar;
            ItemToken value = (ItemToken)Delegate.Remove(gzVar2, token);
            gzVar = Interlocked.CompareExchange(ref progressCallback, value, gzVar2);
        }
        while (gzVar != gzVar2);
    }
    public void SubscribeItemChanged(EventHandler<DataChunkEventArgs> handler) {
        EventHandler<DataChunkEventArgs> eventHandler = this.chunkRead;
        EventHandler<DataChunkEventArgs> eventHandler2;
        do {
            eventHandler2 = eventHandler;
            // Same compare-and-swap retry as OnAdded, applied to the chunk event handlers.
            eventHandler = Interlocked.CompareExchange(ref this.chunkRead, (EventHandler<DataChunkEventArgs>)Delegate.Combine(eventHandler2, handler), eventHandler);
        }
        while (eventHandler != eventHandler2);
    }
    public void UnsubscribeItemChanged(EventHandler<DataChunkEventArgs> handler) {
        EventHandler<DataChunkEventArgs> eventHandler = this.chunkRead;
        EventHandler<DataChunkEventArgs> eventHandler2;
        do {
            eventHandler2 = eventHandler;
            eventHandler = Interlocked.CompareExchange(ref this.chunkRead, (EventHandler<DataChunkEventArgs>)Delegate.Remove(eventHandler2, handler), eventHandler);
        }
        while (eventHandler != eventHandler2);
    }
    /// <summary>
    /// Counts entries across both lists, with a null list counting as zero, e.g. 3 extents and 2
    /// segments give 5, one more than the last index IsReady reports.
    /// </summary>
    public int TotalCount() {
        int count = 0;
        if (extents != null) {
            count += extents.Count;
        }
        if (segments != null) {
            count += segments.Count;
        }
        return count;
    }
    public long Position() {
        return position;
    }
    private void SetPosition(long value) {
        position = value;
    }
    public FileChunkReader(ITaskLogger logger, System.Collections.Generic.IList<Extent> extents, System.Collections.Generic.IList<JournalSegment> segments, Fennetor.IO.FileInfo file) {
        this.logger = logger;
        this.extents = extents;
        this.segments = segments;
        this.file = file;
    }
    /// <summary>
    /// Opens the file once, reads each entry's bytes at its offset into a buffer of its length,
    /// raises the chunk event for it, then reports progress; if it finishes without throwing, it
    /// returns true.
    /// </summary>
    public bool IsReady() {
        using (Fennetor.IO.FileStream fileStream = file.OpenRead()) {
            // Shared by both loops, so segment numbering follows on from extents: with 3 extents
            // and 2 segments the progress indices are 0 to 4.
            int index = 0;
            if (extents != null) {
                using (IEnumerator<Extent> enumerator = extents.GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        Extent current = enumerator.Current;
                        ChunkSender ajtVar = new ChunkSender();
                        ajtVar.Owner = this;
                        SetPosition(current.Offset);
                        ajtVar.Data = new byte[current.Length];
                        fileStream.Seek(Position(), System.IO.SeekOrigin.Begin);
                        fileStream.Read(ajtVar.Data, 0, current.Length);
                        // The send goes through ExceptionHelper.SafeLoggedHandler with the task
                        // logger instead of being called directly.
                        ExceptionHelper.SafeLoggedHandler((Fennetor.Core.Logging.IBasicLogger)logger, new Action(ajtVar.Send), null, null, false);
                        ReportProgress(index, 0.0);
                        index++;
                    }
                }
            }
            if (segments != null) {
                using (IEnumerator<JournalSegment> enumerator2 = segments.GetEnumerator()) {
                    while (enumerator2.MoveNext()) {
                        JournalSegment current2 = enumerator2.Current;
                        RangeSender ajuVar = new RangeSender();
                        ajuVar.Owner = this;
                        ajuVar.Data = new byte[current2.Length];
                        SetPosition(current2.Offset);
                        fileStream.Seek(Position(), System.IO.SeekOrigin.Begin);
                        fileStream.Read(ajuVar.Data, 0, current2.Length);
                        ExceptionHelper.SafeLoggedHandler((Fennetor.Core.Logging.IBasicLogger)logger, new Action(ajuVar.Send), null, null, false);
                        ReportProgress(index, 0.0);
                        index++;
                    }
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Does nothing when no callback is registered; IsReady always passes 0.0 as the speed.
    /// </summary>
    private void ReportProgress(long position, double speed) {
        if (progressCallback != null) {
            progressCallback(position, speed);
        }
    }
    /// <summary>
    /// Drops all subscribers and progress callbacks; the file is opened and closed inside IsReady,
    /// so no stream is held here.
    /// </summary>
    public void Dispose() {
        progressCallback = null;
        chunkRead = null;
    }
    private void OnChunkRead(byte[] data) {
        // Works on a local copy so the delegate invoked is the same one that passed the null
        // check.
        EventHandler<DataChunkEventArgs> eventHandler = chunkRead;
        if (eventHandler != null) {
            // The reported length is always the full buffer length.
            eventHandler(this, new DataChunkEventArgs(data, data.Length, 0L, false));
        }
    }
    /// <summary>
    /// Holds a buffer and its owner so that raising the event can be passed as a parameterless
    /// Action.
    /// </summary>
    private sealed class ChunkSender {
        public byte[] Data;
        public FileChunkReader Owner;
        [NonSerialized]
        internal string Tag;
        internal void Send() {
            Owner.OnChunkRead(Data);
        }
    }
    private sealed class RangeSender {
        public byte[] Data;
        public FileChunkReader Owner;
        [NonSerialized]
        internal string Tag;
        internal void Send() {
            Owner.OnChunkRead(Data);
        }
    }
}
