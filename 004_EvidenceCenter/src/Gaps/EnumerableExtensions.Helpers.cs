using System;
using System.Collections;
using System.Collections.Generic;

public static partial class EnumerableExtensions {
    /// <summary>Adds each item under the key and value its selectors give for the item's position.</summary>
    private sealed class DictionaryBuilder<TKey, TValue, TSource> {
        public Func<int, TSource, TKey> KeySelector;
        public Func<int, TSource, TValue> ValueSelector;
        public Dictionary<TKey, TValue> Entries;

        public void AddEntry(TSource item, int index) {
            Entries.Add(KeySelector(index, item), ValueSelector(index, item));
        }
    }

    /// <summary>Adds the pair its selector gives for each item and its position.</summary>
    private sealed class DictionaryPairAdder<TKey, TValue, TSource> {
        public Func<int, TSource, KeyValuePair<TKey, TValue>> PairSelector;
        public Dictionary<TKey, TValue> Entries;

        public void AddPair(TSource item, int index) {
            KeyValuePair<TKey, TValue> pair = PairSelector(index, item);
            Entries.Add(pair.Key, pair.Value);
        }
    }

    /// <summary>Lets an item pass only the first time its key is seen.</summary>
    private sealed class HashSetFilter<TSource, TKey> {
        public Func<TSource, TKey> Selector;
        public HashSet<TKey> Seen;

        public bool AddUnique(TSource item) {
            return Seen.Add(Selector(item));
        }
    }

    /// <summary>
    /// Gives an item's position in Source, the first element Equality matches; -1 when none does,
    /// so unmatched items sort first.
    /// </summary>
    private sealed class OrderedSequenceHolder<T> {
        public IEnumerable<T> Source;
        public Func<T, T, bool> Equality;

        public int FindMatch(T item) {
            int index = 0;
            foreach (T candidate in Source) {
                if (Equality(item, candidate)) {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }

    /// <summary>
    /// The list's items by index, as a sequence that hides the list. The state argument is the
    /// iterator's starting state (-2: not enumerated yet); every enumeration starts a new pass.
    /// </summary>
    private sealed class ReadOnlyListIterator<T> : IEnumerable<T> {
        public IList<T> Source;

        public ReadOnlyListIterator(int state) {
        }

        public IEnumerator<T> GetEnumerator() {
            for (int i = 0; i < Source.Count; i++) {
                yield return Source[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The items of each sequence of Sources in turn. The state argument is the iterator's
    /// starting state (-2: not enumerated yet); every enumeration starts a new pass.
    /// </summary>
    private sealed class ArrayConcatIterator<T> : IEnumerable<T> {
        public IEnumerable<T>[] Sources;

        public ArrayConcatIterator(int state) {
        }

        public IEnumerator<T> GetEnumerator() {
            foreach (IEnumerable<T> source in Sources) {
                foreach (T item in source) {
                    yield return item;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
