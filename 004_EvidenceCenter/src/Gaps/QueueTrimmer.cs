using System.Collections.Generic;

/// <summary>
/// Keeps a bounded queue of output lines within its limit.
/// </summary>
public static class QueueTrimmer
{
    /// <summary>
    /// Drops the given number of oldest items from the queue; zero or a negative count (the queue
    /// is still within its limit) drops nothing.
    /// </summary>
    public static void DropOldest<T>(Queue<T> queue, int count)
    {
        for (int i = 0; i < count && queue.Count > 0; i++)
        {
            queue.Dequeue();
        }
    }
}
