/*
 * Runs actions over a sequence in parallel, stopping the workers when the ICancellable reports a
 * cancel request, and waits on wait handles in groups of at most 64. In the parallel loop, a
 * CancelRequestedException from any worker cancels a shared token, and ProcessCancel is then
 * called again on the calling thread. The handle helpers get one handle per item, wait for the
 * whole chunk, then dispose them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

public static class ParallelExtensions
{
    public static void ParallelForEachCancellable<T>(this IEnumerable<T> ie, ICancellable cancellable, Action<T> action)
    {
        ParallelForEachCancellable(ie, cancellable, ArchitectureDetector.GetProcessorCount(), action);
    }

    public static void ParallelForEachCancellable<T>(this IEnumerable<T> source, ICancellable cancellable, int maxDegreeOfParallelism, Action<T> action)
    {
        using (var cts = new CancellationTokenSource())
        {
            try
            {
                var parallelOptions = new ParallelOptions
                {
                    CancellationToken = cts.Token,
                    MaxDegreeOfParallelism = maxDegreeOfParallelism
                };
                Parallel.ForEach(source, parallelOptions, element =>
                {
                    try
                    {
                        cancellable.ProcessCancel();
                        action(element);
                    }
                    catch (CancelRequestedException)
                    {
                        // Cancelling the token stops Parallel.ForEach from starting further
                        // elements, and the loop then throws OperationCanceledException, which is
                        // caught below.
                        cts.Cancel();
                    }
                });
            }
            catch (OperationCanceledException)
            {
                cancellable.ProcessCancel();
            }
            catch (AggregateException e) when (e.InnerExceptions.Any(i => i is CancelRequestedException))
            {
                cancellable.ProcessCancel();
            }
        }
    }

    public static void WaitAllHandles(this IEnumerable<WaitHandle> ie) =>
        ie.WaitAllInChunks(i => i);

    /// <summary>
    /// Limits the number of concurrent threads
    /// </summary>
    public static void ForEachWithEvent<T>(this IEnumerable<T> liz, Action<T, ManualResetEvent> action)
    {
        // Each item gets an unsignalled event; the action must set it, or WaitAll for its chunk
        // blocks forever.
        liz.WaitAllInChunks(i =>
        {
            var handle = new ManualResetEvent(false);
            action(i, handle);
            return handle;
        });
    }

    /// <summary>
    /// WaitHandle.WaitAll rejects more than 64 handles in one call, so chunks are kept to that
    /// size.
    /// </summary>
    const int chunkSize = 64;
    /// <summary>
    /// Fetches multiple items at once instead of generating one task at a time, then stalling while each finishes
    /// </summary>
    static void WaitAllInChunks<T>(this IEnumerable<T> liz, Func<T, WaitHandle> getHandleCallback) =>
        EnumerableExtensions.ForEach(SequenceExtensions.ChunkedLists(liz, chunkSize), chunk =>
        {
            var handles = chunk.Select(getHandleCallback).ToArray();
            WaitHandle.WaitAll(handles);
            // Handles are disposed once their chunk completes, so an action must not touch its
            // event afterwards.
            foreach (var handle in handles)
                handle.Dispose();
        });
}
