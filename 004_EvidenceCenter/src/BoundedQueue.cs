/*
 * Keeps only the newest items up to a capacity: each Enqueue drops items from the front of the
 * underlying ConcurrentQueue until there is room, then appends. Reset atomically swaps in an empty
 * queue.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

public class BoundedQueue<T0> : IEnumerable<T0>, IEnumerable {
    private ConcurrentQueue<T0> queue = new ConcurrentQueue<T0>();

    private int capacity;

    public BoundedQueue(int maxCount) {
        SetCapacity(maxCount);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetCapacity() {
        return capacity;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCapacity(int value) {
        capacity = value;
    }

    public void Enqueue(T0 item) {
        T0 removed;
        // With capacity 3 and three items queued, one item is dropped and the new one brings the
        // count back to 3. A capacity of zero or less still leaves just the new item.
        while (queue.Count > GetCapacity() - 1 && queue.TryDequeue(out removed)) {
        }

        queue.Enqueue(item);
    }

    public IEnumerator<T0> GetEnumerator() {
        return queue.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }

    public void Reset() {
        Interlocked.Exchange(ref queue, new ConcurrentQueue<T0>());
    }
}
