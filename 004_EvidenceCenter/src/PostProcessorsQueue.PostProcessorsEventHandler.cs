/*
 * Buffers post-processing tasks in memory and writes them to the database in bulk. Files and
 * profiles are queued only when their disk's cached options allow it, each becoming a task tagged
 * with this instance's id; past 1000 buffered tasks, and on Dispose, SendQueue swaps out the
 * buffer and inserts its contents.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel;

internal sealed class PostProcessorQueue : IProfileWriter, IDisposable
{
    private ConcurrentQueue<PostProcessingTask> queue = new ConcurrentQueue<PostProcessingTask>();

    private readonly object queueLock = new object();

    private DiskAnalysisSettings.OptionsCache DiskOptionsDictionary = new DiskAnalysisSettings.OptionsCache();

    public void WriteDbFile(IDbFile Item)
    {
        if (!GetPostProcessingOn(Item.GetDiskId()))
            return;

        SettleForAbstraction((IKeyAbstraction)Item);
    }

    public void WriteProfile(IProfile Item)
    {
        if (!GetPostProcessingOn(Item.DiskId))
            return;

        SettleForAbstraction((IKeyAbstraction)Item);
    }

    private bool GetPostProcessingOn(int DiskId)
    {
        var o = DiskOptionsDictionary.GetCachedOptions(DiskId);

        // A disk with no cached options is treated as having post-processing enabled.
        return o == null || o.EnablePostProcessing;
    }

    private void SettleForAbstraction(IKeyAbstraction KeyAbstraction)
    {
        lock (queueLock)
        {
            queue.Enqueue(new PostProcessingTask(KeyAbstraction, AppServices.InstanceId));
        }

        if (queue.Count > 1000)
        {
            SendQueue();
        }
    }

    public void Dispose()
    {
        SendQueue();
    }

    private void SendQueue()
    {
        // Each flush starts a fresh options cache, dropping the options cached so far.
        Interlocked.Exchange(ref DiskOptionsDictionary, new DiskAnalysisSettings.OptionsCache());
        ConcurrentQueue<PostProcessingTask> localQueue;
        lock (queueLock)
        {
            // Swapping under the same lock that Enqueue uses means no task is added to the old
            // queue after it has been taken.
            localQueue = Interlocked.Exchange(ref queue, new ConcurrentQueue<PostProcessingTask>());
        }

        if (!localQueue.Any())
            return;

        AppServices.GetHashFilter().ModelHelper.InsertEnumerable(localQueue);
    }
}
