/*
 * Keeps an ordered list of Entry objects, grown one at a time by Add and read by index or
 * enumeration.
 */
using System.Collections;
using System.Collections.Generic;

internal class EntryCollection : IEnumerable<Entry>, IEnumerable
{
	public int Count => items.Count;

	/// <summary>
	/// Only truncates: size 5 on 8 entries drops the last 3, while a larger size changes nothing.
	/// </summary>
	public void Resize(int size)
	{
		if (size < items.Count)
		{
			items.RemoveRange(size, items.Count - size);
		}
	}

	public Entry Add()
	{
		Entry b = new Entry();
		items.Add(b);
		return b;
	}

	public Entry this[int index] => items[index];

	public IEnumerator<Entry> GetEnumerator() => items.GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)items).GetEnumerator();

	private readonly int count;

	private List<Entry> items = new List<Entry>();
}
