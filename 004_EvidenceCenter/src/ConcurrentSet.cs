/*
 * Provides a set backed by a ConcurrentDictionary whose keys are the members and whose byte values
 * are unused zeros. Add, Remove, Contains, Count and UnionWith go straight to the dictionary,
 * while enumeration and CopyTo read its keys. SetEquals works, but the other set comparisons and
 * in-place set operations throw NotSupportedException. Two nested helpers supply cached projection
 * delegates and the state for copying into an array.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

public class ConcurrentSet<T0> : ISet<T0>, ICollection<T0>, IEnumerable<T0>, IEnumerable {
    private readonly ConcurrentDictionary<T0, byte> items;

    public ConcurrentSet(IEnumerable<T0> source) {
        // Each source item becomes a key with value zero. The ConcurrentDictionary constructor
        // that takes pairs throws ArgumentException on a duplicate key, so a source with repeats
        // fails here instead of being collapsed.
        items = new ConcurrentDictionary<T0, byte>(Enumerable.Select(source, DelegateCache.SelectPairCache ?? (DelegateCache.SelectPairCache = DelegateCache.Instance.ToPair)));
    }

    public ConcurrentSet() {
        items = new ConcurrentDictionary<T0, byte>();
    }

    public IEnumerator<T0> GetEnumerator() {
        return Enumerable.Select(items, DelegateCache.SelectKeyCache ?? (DelegateCache.SelectKeyCache = DelegateCache.Instance.ToKey)).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }

    /// <summary>
    /// Adding an item that is already present is silently ignored, whereas TryAddItem reports false
    /// for it.
    /// </summary>
    public void Add(T0 item) {
        items.TryAdd(item, (byte)0);
    }

    public bool TryAddItem(T0 item) {
        return items.TryAdd(item, (byte)0);
    }

    public void UnionWith(IEnumerable<T0> other) {
        foreach (T0 item in other) {
            items.TryAdd(item, (byte)0);
        }
    }

    public void IntersectWith(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public void ExceptWith(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public void SymmetricExceptWith(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public bool IsSubsetOf(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public bool IsSupersetOf(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public bool IsProperSupersetOf(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public bool IsProperSubsetOf(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public bool Overlaps(IEnumerable<T0> other) {
        throw new NotSupportedException();
    }

    public bool SetEquals(IEnumerable<T0> other) {
        // Duplicates in other are collapsed first, so other {a, a, b} against members {a, b} gives
        // counts 2 and 2, and then every element must be a member.
        HashSet<T0> otherSet = new HashSet<T0>(other);
        return otherSet.Count == items.Count && Enumerable.All(otherSet, new Func<T0, bool>(Contains));
    }

    /// <summary>
    /// Through ISet, Add reports whether the item was newly added.
    /// </summary>
    bool ISet<T0>.Add(T0 item) {
        return TryAddItem(item);
    }

    public void Clear() {
        items.Clear();
    }

    public bool Contains(T0 item) {
        return items.ContainsKey(item);
    }

    /// <summary>
    /// Each key is handed to CopyItem together with an index, and CopyItem writes it at that index
    /// plus offsetIndex.
    /// </summary>
    public void CopyTo(T0[] array, int offsetIndex) {
        ArrayCopyState state = new ArrayCopyState();
        state.offset = offsetIndex;
        state.target = array;
        EnumerableExtensions.ForEach<T0>(items.Keys, new Action<T0, int>(state.CopyItem));
    }

    public bool Remove(T0 item) {
        byte removed;
        return items.TryRemove(item, out removed);
    }

    public int Count {
        get {
            return items.Count;
        }
    }

    public bool IsReadOnly {
        get {
            return false;
        }
    }

    /// <summary>
    /// Holds lazily filled static delegates so that the Select projections reuse one delegate
    /// instead of allocating a new one on each call. A race between threads only assigns an
    /// equivalent delegate twice.
    /// </summary>
    [Serializable] private sealed class DelegateCache {
        public static readonly DelegateCache Instance;

        public static Func<T0, KeyValuePair<T0, byte>> SelectPairCache;

        public static Func<KeyValuePair<T0, byte>, T0> SelectKeyCache;

        static DelegateCache() {
            Instance = new DelegateCache();
        }

        public DelegateCache() {
        }

        internal KeyValuePair<T0, byte> ToPair(T0 item) {
            return new KeyValuePair<T0, byte>(item, (byte)0);
        }

        internal T0 ToKey(KeyValuePair<T0, byte> pair) {
            return pair.Key;
        }
    }

    private sealed class ArrayCopyState {
        public int offset;

        public T0[] target;

        public ArrayCopyState() {
        }

        /// <summary>
        /// With offset 2, index 0 writes target[2]. An index that fails IsValidIndex is skipped
        /// without throwing.
        /// </summary>
        internal void CopyItem(T0 item, int index) {
            int targetIndex = index + offset;
            if (EnumerableExtensions.IsValidIndex(target, targetIndex)) {
                target[targetIndex] = item;
            }
        }
    }
}
