/*
 * Accumulates values under a two-level key, combining values that land on the same pair with a
 * caller-supplied merge function. The result is enumerated as flat triples.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

internal class TripleKeyAccumulator<T0, T1, T2> : IEnumerable<Tuple<T0, T1, T2>>
{
    private readonly Func<T2, T2, T2> _merge;

    private readonly IDictionary<T0, IDictionary<T1, T2>> _items = new Dictionary<T0, IDictionary<T1, T2>>();

    public TripleKeyAccumulator(Func<T2, T2, T2> merge)
    {
        _merge = merge;
    }

    public bool HasEntries()
    {
        return _items.Any();
    }

    public void Add(T0 outerKey, T1 innerKey, T2 value)
    {
        if (!_items.TryGetValue(outerKey, out var inner))
        {
            inner = new Dictionary<T1, T2>();
            _items.Add(outerKey, inner);
        }

        // With merge (a, b) => a + b, adding 2 and then 3 under the same pair leaves 5; the first
        // value for a pair is stored unmerged.
        if (inner.TryGetValue(innerKey, out var existing))
            inner[innerKey] = _merge(existing, value);
        else
            inner.Add(innerKey, value);
    }

    private IEnumerable<Tuple<T0, T1, T2>> Enumerate()
    {
        // Order follows Dictionary enumeration and is not guaranteed.
        return _items.SelectMany(group => group.Value.Select(pair => Tuple.Create(group.Key, pair.Key, pair.Value)));
    }

    public IEnumerator<Tuple<T0, T1, T2>> GetEnumerator()
    {
        return Enumerate().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
