/*
 * Gathers profile entries in a ConcurrentQueue so several threads can add results, alongside the
 * run's configuration, start and end times, and completion flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

internal sealed class ResultQueue : ResultQueueBase
{
    readonly ProfileSearcherConfiguration sink;

    public ProfileSearcherConfiguration Sink => sink;

    /// <summary>
    /// This exposes the live queue as read-only; enumerating it walks a snapshot taken when
    /// enumeration starts.
    /// </summary>
    public IReadOnlyCollection<ProfileEntry> Results => _resultsQueue;

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    public bool IsComplete { get; set; }

    readonly ConcurrentQueue<ProfileEntry> _resultsQueue = new ConcurrentQueue<ProfileEntry>();
    public ResultQueue(ProfileSearcherConfiguration resultSink)
    {
        sink = resultSink;
    }

    /// <summary>
    /// Items are added one at a time, so entries from concurrent callers can interleave.
    /// </summary>
    public void EnqueueAll(IReadOnlyCollection<ProfileEntry> items)
    {
        foreach (var item in items)
        {
            _resultsQueue.Enqueue(item);
        }
    }
}
