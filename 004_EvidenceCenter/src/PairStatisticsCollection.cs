/*
 * Stores scored descriptors in a two-level dictionary keyed by Id, then Index, holding one entry
 * per ordered pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the scored contact pairs, indexed by both contact ids
/// </summary>			 
public sealed class PairStatisticsCollection : IEnumerable<KeyDescriptor>
{
	private const int DefaultCapacity = 0;

	private Dictionary<Int32, Dictionary<Int32, KeyDescriptor>> _items = new Dictionary<Int32, Dictionary<Int32, KeyDescriptor>>();

	public void Add(KeyDescriptor pair)
	{
		// Zero-score descriptors are never stored, so a lookup of that pair returns the empty
		// descriptor.
		if (pair.Slot == 0)
			return;

		if (!_items.TryGetValue(pair.Id, out var row))
		{
			row = new Dictionary<Int32, KeyDescriptor>();
			_items.Add(pair.Id, row);
		}
		// A second descriptor for the same ordered pair replaces the first.
		row[pair.Index] = pair;
	}

	public KeyDescriptor this[Int32 fromId, Int32 toId]
	{
		get
		{
			// A missing pair yields a new zero descriptor that is not stored, so changes to it
			// never reach the collection.
			if (!_items.TryGetValue(fromId, out var row))
				return Empty();

			if (row.TryGetValue(toId, out var pair))
				return pair;

			return Empty();
		}
	}

	private KeyDescriptor Empty()
	{
		return new KeyDescriptor(0, 0, 0);
	}

	public bool Contains(Int32 fromId, Int32 toId)
	{
		if (!_items.ContainsKey(fromId))
			return false;

		return _items[fromId].ContainsKey(toId);
	}

	public IEnumerator<KeyDescriptor> GetEnumerator()
	{
		return _items.Values.SelectMany(row => row.Values).GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
