using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

internal sealed class QueuedLogWriter : LogWriter
{
    private ConcurrentQueue<ArtifactRecord> _queue = new ConcurrentQueue<ArtifactRecord>();

    /// <summary>
    /// Each writer gets its own file, named by a new GUID in its 32-hex-digit "N" form, under the
    /// given directory.
    /// </summary>
    public QueuedLogWriter(string path) : base(Fennetor.IO.Path.Combine(path, Guid.NewGuid().ToString("N")))
    {
    }

    /// <summary>
    /// Queues the record.
    /// </summary>
    public override void Write(ArtifactRecord value)
    {
        _queue.Enqueue(value);
    }

    /// <summary>
    /// Transit the cached outputs to given temporary file.
    /// </summary>
    public override void AppendTo(LogWriter writer)
    {
        var success = false;
        try
        {
            if (!TryOpenRead())
            {
                return;
            }
            var writeStream = writer.Stream;
            var writeDuration = writeStream.Position;
            // Swapping in an empty queue sends records written during the copy to the next append.
            var swapped = Interlocked.Exchange(ref _queue, new ConcurrentQueue<ArtifactRecord>());
            foreach (var item in swapped)
            {
                // Offsets are rebased to where the copied bytes land. If the target is at 4096, a
                // CaseDataId of 10 becomes 4106.
                item.CaseDataId = item.CaseDataId + writeDuration;
            }
            Stream.Seek(0, SeekOrigin.Begin);
            Stream.CopyTo(writeStream);
            success = true;
        }
        finally
        {
            // The temporary file is deleted only after a full copy. The lock is also released when
            // the file was missing.
            Close(success);
        }
    }
}
