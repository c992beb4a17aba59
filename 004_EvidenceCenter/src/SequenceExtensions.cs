/*
 * Extension helpers for slicing, reordering, searching and walking sequences, mostly built as lazy
 * iterators, so work and argument checks inside them happen only when the result is enumerated.
 * Batches wraps ChunkedLists, and ChunkSource and Distribute build on Rotate and ConcatAll. The
 * MoveTo family reduces to Swap, and CreateKeyComparer reduces to CreateComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public static class SequenceExtensions
{
    /// <summary>
    /// Reads one chunk ahead so IsLast can be set on the final batch without the caller counting
    /// the source; Index counts batches from zero.
    /// </summary>
    public static IEnumerable<Batch<T>> Batches<T>(this IEnumerable<T> source, int size)
    {
        var index = 0;
        using (var e = ChunkedLists(source, size).GetEnumerator())
        {
            var hasNext = e.MoveNext();
            while (hasNext)
            {
                var items = e.Current;
                hasNext = e.MoveNext();
                yield return new Batch<T> { Items = items, Index = index++, IsLast = !hasNext };
            }
        }
    }

    public static IEnumerable<IReadOnlyCollection<T>> ChunkedLists<T>(this IEnumerable<T> source, int bufferSize)
    {
        // A bufferSize of zero never matches the count after an Add, so the whole source comes
        // back as one chunk.
        var chunk = new List<T>(bufferSize);
        foreach (var item in source)
        {
            chunk.Add(item);
            if (chunk.Count != bufferSize) continue;

            yield return chunk;
            // A fresh list after each yield lets callers keep earlier chunks; reusing one list
            // would change chunks they already hold.
            chunk = new List<T>(bufferSize);
        }

        if (chunk.Count > 0) yield return chunk;
    }

    public static void ProcessChunks<T>(this IEnumerable<T> data, int pageSize, Action<IEnumerable<T>, int> action)
    {
        // The action's second argument is index * pageSize + page.Count; with pageSize 10, an
        // index of 2 and a page of 4 items, that is 24.
        EnumerableExtensions.ForEach(ChunkedLists(data, pageSize), (page, index) => action(page, index * pageSize + page.Count));
    }

    public static void ForEachMatch(string text, string pattern, Action<Match> action)
    {
        var match = Regex.Match(text, pattern, RegexOptions.Compiled);
        while (match.Success)
        {
            action(match);
            match = match.NextMatch();
        }
    }

    public static IEqualityComparer<T> CreateComparer<T>(Func<T, T, bool> equals, Func<T, int> hash)
    {
        return new DelegateEqualityComparer<T>(equals, hash);
    }

    public static IEqualityComparer<T> CreateKeyComparer<T>(Func<T, object> keySelector)
    {
        return CreateComparer<T>((a, x) => keySelector(a).Equals(keySelector(x)), a => keySelector(a).GetHashCode());
    }

    public static bool AnyWithIndex<T>(this IEnumerable<T> source, Func<int, T, bool> func)
    {
        var index = 0;
        foreach (var item in source)
        {
            if (func(index, item)) return true;
            index++;
        }

        return false;
    }

    public static bool HasSingle<T>(this IEnumerable<T> source)
    {
        var index = 0;

        if (source != null)
        {
            using (var e = source.GetEnumerator())
                while (true)
                {
                    if (!e.MoveNext()) break;
                    if (++index == 2) return false;
                }
        }

        return index == 1;
    }

    /// <summary>
    /// A null comparer selects Comparer&lt;T2&gt;.Default in the overload below.
    /// </summary>
    public static T MinByWithComparer<T, V>(this IEnumerable<T> data, Func<T, V> value) => MinByWithComparer(data, value, null);

    public static T MinByWithComparer<T, T2>(this IEnumerable<T> source, Func<T, T2> valueSelector, IComparer<T2> comparer)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (valueSelector == null) throw new ArgumentNullException(nameof(valueSelector));
        comparer = comparer ?? Comparer<T2>.Default;

        using (var e = source.GetEnumerator())
        {
            while (true)
            {
                // An empty source throws instead of returning a default value.
                if (!e.MoveNext()) throw new InvalidOperationException();

                var value = e.Current;
                var result = valueSelector(value);
                while (e.MoveNext())
                {
                    var current = e.Current;
                    var currentResult = valueSelector(current);

                    // Only a strictly smaller value replaces the current best, so among equal
                    // minima the first one seen is returned.
                    if (comparer.Compare(currentResult, result) >= 0) continue;
                    value = current;
                    result = currentResult;
                }

                return value;
            }
        }
    }

    /// <summary>
    /// A source that is not an ICollection is copied to a list first, because Rotate needs Count
    /// and enumerates the source twice.
    /// </summary>
    public static IEnumerable<T> ChunkSource<T>(this IEnumerable<T> source, int index) => source is ICollection<T> c ? Rotate(c, index) : Rotate(source.ToList(), index);

    /// <summary>
    /// Starts at position value modulo Count and wraps around; an empty collection yields nothing.
    /// </summary>
    public static IEnumerable<T> Rotate<T>(this ICollection<T> source, int value)
    {
        var count = source.Count;
        if (count == 0) yield break;

        var offset = value % count;
        // C# remainder keeps the sign of the left operand: with 5 items and value -2, offset -2
        // becomes 3, giving items 3, 4, 0, 1, 2.
        if (offset < 0) offset += count;

        foreach (var item in source.Skip(offset)) yield return item;
        foreach (var item in source.Take(offset)) yield return item;
    }

    /// <summary>
    /// Items that match the predicate act as separators and are dropped; adjacent separators or
    /// separators at the edges produce no empty groups.
    /// </summary>
    public static IEnumerable<IEnumerable<T>> SplitBy<T>(this IEnumerable<T> value, Predicate<T> predicate)
    {
        var group = new List<T>();
        foreach (var item in value)
        {
            if (!predicate(item))
            {
                group.Add(item);
                continue;
            }

            if (!group.Any()) continue;

            yield return group;
            group = new List<T>();
        }

        if (group.Any()) yield return group;
    }

    /// <summary>
    /// Splitting "a,,b" on ',' gives "a" and "b" with no empty string between them.
    /// </summary>
    public static IEnumerable<string> SplitStrings(this string value, Predicate<char> func) => SplitBy(value, func).Select(a => new string(a.ToArray()));

    /// <summary>
    /// Yields the zero-based positions of matching items.
    /// </summary>
    public static IEnumerable<int> IndicesWhere<T>(this IEnumerable<T> data, Predicate<T> predicate) => data.Select((d, i) => (d, i)).Where(t => predicate(t.Item1)).Select(t => t.Item2);

    /// <summary>
    /// Yields exactly value2 items starting with the seed, or none when value2 is zero or negative.
    /// </summary>
    public static IEnumerable<T> Iterate<T>(this T value, Func<T, T> f, int value2)
    {
        var current = value;
        for (var i = 0; i < value2; i++)
        {
            yield return current;
            current = f(current);
        }
    }

    /// <summary>
    /// The first value that fails the predicate ends the sequence and is not yielded, and the seed
    /// is tested too.
    /// </summary>
    public static IEnumerable<T> IterateWhile<T>(this T value, Func<T, T> func, Predicate<T> predicate)
    {
        for (var current = value; predicate(current); current = func(current))
            yield return current;
    }

    public static IEnumerable<T> ExpandSingle<T>(this T value, Func<T, IEnumerable<T>> func) => new[] { value }.Expand(func);

    /// <summary>
    /// Breadth-first walk: every item of the source comes before any child. Nothing tracks visited
    /// items, so an item reachable twice is yielded twice.
    /// </summary>
    public static IEnumerable<T> Expand<T>(this IEnumerable<T> value, Func<T, IEnumerable<T>> func)
    {
        var queue = new Queue<T>();
        foreach (var item in value) queue.Enqueue(item);

        while (queue.Count > 0)
        {
            var current = queue.Dequeue();
            yield return current;

            foreach (var child in func(current)) queue.Enqueue(child);
        }
    }

    public static void Swap<T>(this List<T> value, int index, int value2)
    {
        var t = value[value2];
        value[value2] = value[index];
        value[index] = t;
    }

    /// <summary>
    /// This swaps rather than shifts: the element at value3 moves to value2's old position. An item
    /// not in the list gives IndexOf -1, which the indexer rejects.
    /// </summary>
    public static void MoveTo<T>(this List<T> value, T value2, int value3) => Swap(value, value.IndexOf(value2), value3);

    public static void MoveToStart<T>(this List<T> value, T value2) => Swap(value, value.IndexOf(value2), 0);

    public static void MoveToEnd<T>(this List<T> value, T value2) => Swap(value, value.IndexOf(value2), value.Count - 1);

    /// <summary>
    /// Interleaves round-robin, one item from each source per pass: [1,2,3] and [a] give 1, a, 2,
    /// 3.
    /// </summary>
    public static IEnumerable<T> ConcatAll<T>(params IEnumerable<T>[] source)
    {
        IEnumerator<T>[] enumerators = null;
        try
        {
            enumerators = source.Select(a => a.GetEnumerator()).ToArray();

            bool any;
            do
            {
                any = false;
                foreach (var e in enumerators)
                {
                    if (!e.MoveNext()) continue;

                    any = true;
                    yield return e.Current;
                }
            } while (any);
        }
        finally
        {
            // Runs even when the caller stops enumerating early, so every enumerator that was
            // created is disposed.
            if (enumerators != null)
                foreach (var e in enumerators) e.Dispose();
        }
    }

    public static IEnumerable<T> Distribute<T>(this IEnumerable<T> a, int p)
    {
        if (p <= 0) throw new ArgumentOutOfRangeException();
        if (p == 1) return a;

        var list = a.ToList();
        // This is the ceiling of Count / p. With 7 items and p 3, chunkSize is 3, the groups are
        // [0,1,2], [3,4,5] and [6], and ConcatAll yields 0, 3, 6, 1, 4, 2, 5.
        var chunkSize = (list.Count - 1) / p + 1;

        return ConcatAll(list
            .Select((value, index) => new ValueIndex<T, int>(value, index))
            .GroupBy(value => value.index / chunkSize)
            .Select(group => group.Select(value => value.value))
            .ToArray());
    }

    /// <summary>
    /// With value4 true, [x, S, a, E, y] gives S, a, E: from the first value2 through the next
    /// value3, both included. With value4 false, either marker can open or close the range.
    /// </summary>
    public static IEnumerable<T> SurroundWith<T>(this IEnumerable<T> value, T value2, T value3, bool value4 = true)
    {
        var started = false;
        foreach (var item in value)
        {
            if (!started)
            {
                if (item.Equals(value2) || !value4 && item.Equals(value3))
                {
                    yield return item;
                    started = true;
                    continue;
                }
            }

            if (item.Equals(value3) || !value4 && item.Equals(value2))
            {
                yield return item;
                yield break;
            }

            if (started) yield return item;
        }
    }

    /// <summary>
    /// Items holds the chunk returned by ChunkedLists, not a copy.
    /// </summary>
    public class Batch<T0>
    {
        public IReadOnlyCollection<T0> Items;
        public bool IsLast;
        public int Index;
    }
}
