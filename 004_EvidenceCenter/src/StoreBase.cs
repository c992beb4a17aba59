/*
 * Provides a base for stores that report readiness and write themselves through a database session
 * and transaction, plus static helpers for walking ordered items with callbacks. The helpers are
 * layered: VisitGroups and VisitItems drive the enumeration, the Indexed variants capture a disk
 * id and profile id from the very first item, and the Counted variants add item counts before
 * calling the caller's final callback. A null or empty sequence returns at once, so no callback
 * runs, not even the done callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

public abstract class StoreBase : ITransactionWriter
{
    [SpecialName]
    public abstract bool IsReady();

    public abstract void Persist(IDatabaseSession session, IDbTransaction transaction);

    protected static void CountOccurrences<TKey>(ConcurrentDictionary<TKey, int> counts, TKey key)
    {
        // A missing key is stored with 1 and an existing key is incremented, so three calls with
        // the same key leave 3.
        counts.AddOrUpdate(key, 1, (existingKey, count) => count + 1);
    }

    private static void VisitGroups<T>(IEnumerable<IGrouping<int, T>> groups, Action<T> onStart, Action<T> onGroupStart, Action<T> onItem, Action<int, T> onGroupEnd, Action onDone) where T : IOrderedItem
    {
        if (groups == null)
        {
            return;
        }
        using (IEnumerator<IGrouping<int, T>> enumerator = groups.GetEnumerator())
        {
            if (!enumerator.MoveNext())
            {
                return;
            }
            // onStart gets the first item of the first group, and onGroupStart is then called with
            // that same item, so the item reaches both callbacks.
            onStart(Enumerable.First(enumerator.Current));
            do
            {
                IGrouping<int, T> group = enumerator.Current;
                // The first item is read before the loop, so each group is enumerated twice, and
                // First throws if a group is empty.
                T first = Enumerable.First(group);
                onGroupStart(first);
                foreach (T item in group)
                {
                    onItem(item);
                }
                // Called only after every item of the group has passed through onItem, with the
                // group key and the first item read above.
                onGroupEnd(group.Key, first);
            }
            while (enumerator.MoveNext());
            onDone();
        }
    }

    private static void VisitGroupsIndexed<T>(IEnumerable<IGrouping<int, T>> groups, Action<T> onStart, Action<T> onGroupStart, Action<T> onItem, Action<int, T, int, int> onGroupEnd, Action<int, int> onDone) where T : IOrderedItem
    {
        int index = 0;
        int offset = 0;
        VisitGroups(
            groups,
            first =>
            {
                // GetDiskId and GetProfileId are read from the first item only; later items never change the values
                // passed to onGroupEnd and onDone.
                index = first.GetDiskId();
                offset = first.GetProfileId();
                onStart(first);
            },
            onGroupStart,
            onItem,
            (key, first) => onGroupEnd(key, first, index, offset),
            () => onDone(index, offset));
    }

    protected static void VisitItemsCounted<T>(IEnumerable<IGrouping<int, T>> groups, Action<T> onStart, Action<T> onGroupStart, Action<T> onItem, Action<int, T, int, int, int> onGroupEnd, Action<int, int, int> onDone) where T : IOrderedItem
    {
        int counter = 0;
        int subtotal = 0;
        VisitGroupsIndexed(
            groups,
            onStart,
            first =>
            {
                // Reset for each group, so every onGroupEnd gets only that group's count while
                // subtotal keeps growing across groups; groups of 2 and 3 items give counts 2 and
                // 3 and a subtotal of 5 at onDone.
                counter = 0;
                onGroupStart(first);
            },
            item =>
            {
                counter++;
                onItem(item);
            },
            (key, first, index, offset) =>
            {
                subtotal += counter;
                onGroupEnd(key, first, index, offset, counter);
            },
            (index, offset) => onDone(index, offset, subtotal));
    }

    private static void VisitItems<T>(IEnumerable<T> items, Action<T> onFirst, Action<T> onItem, Action onDone) where T : IOrderedItem
    {
        if (items == null)
        {
            return;
        }
        using (IEnumerator<T> enumerator = items.GetEnumerator())
        {
            if (!enumerator.MoveNext())
            {
                return;
            }
            // onFirst runs once, and onItem is then called with the same item, so the first item
            // is counted and visited like the rest.
            onFirst(enumerator.Current);
            do
            {
                onItem(enumerator.Current);
            }
            while (enumerator.MoveNext());
            onDone();
        }
    }

    protected static void VisitItemsIndexed<T>(IEnumerable<T> items, Action<T> onFirst, Action<T> onItem, Action<int, int> onDone) where T : IOrderedItem
    {
        int index = 0;
        int offset = 0;
        VisitItems(
            items,
            first =>
            {
                index = first.GetDiskId();
                offset = first.GetProfileId();
                onFirst(first);
            },
            onItem,
            () => onDone(index, offset));
    }

    protected static void VisitItemsCounted<T>(IEnumerable<T> items, Action<T> onFirst, Action<T> onItem, Action<int, int, int> onDone) where T : IOrderedItem
    {
        int count = 0;
        VisitItemsIndexed(
            items,
            onFirst,
            item =>
            {
                // Includes the first item because it also goes through onItem, so three items give
                // a count of 3.
                count++;
                onItem(item);
            },
            (index, offset) => onDone(index, offset, count));
    }

    protected static void VisitItemsCounted<T>(IEnumerable<T> items, Action<T> onFirst, Action<int, int, int> onCounts) where T : IOrderedItem
    {
        // With a no-op item callback only the counting is left, so onCounts gets the first item's
        // ids and the number of items.
        VisitItemsCounted(items, onFirst, item => { }, onCounts);
    }
}
