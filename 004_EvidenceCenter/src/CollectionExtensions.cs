/*
 * Extension helpers for observable collections and lists. SortBy, SortByDescending and ReplaceAll
 * reorder a collection in place through MoveToOrder, which issues Move calls instead of clearing
 * and refilling. RemoveWhere and AddRange change a list one item at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

public static class CollectionExtensions
{
	public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
	{
		return new ObservableCollection<T>(source);
	}

	public static void SortBy<T, TKey>(this ObservableCollection<T> collection, Func<T, TKey> keySelector, IComparer<TKey> comparer = null) where T : class
	{
		collection.MoveToOrder(collection.Count, collection.OrderBy(keySelector, comparer));
	}

	public static void SortByDescending<T, TKey>(this ObservableCollection<T> collection, Func<T, TKey> keySelector, IComparer<TKey> comparer = null) where T : class
	{
		collection.MoveToOrder(collection.Count, collection.OrderByDescending(keySelector, comparer));
	}

	public static void ReplaceAll<T>(this ObservableCollection<T> collection, SortedSet<T> items) where T : class
	{
		collection.MoveToOrder(items.Count, items);
	}

	/// <summary>
	/// Walks the wanted order and moves each item into its slot, comparing by reference. The search
	/// runs from target+1 up to count; if the item is not found there, nothing moves and target
	/// still advances. Example: [B, A, C] ordered A, B, C gives Move(1, 0) and then [A, B, C],
	/// where B and C already match.
	/// </summary>
	private static void MoveToOrder<T>(this ObservableCollection<T> collection, int count, IEnumerable<T> orderedItems) where T : class
	{
		int target = -1;
		foreach (T item in orderedItems)
		{
			target++;
			if ((object)collection[target] == item)
			{
				continue;
			}
			for (int source = target + 1; source < count; source++)
			{
				if ((object)collection[source] == item)
				{
					collection.Move(source, target);
					break;
				}
			}
		}
	}

	public static void RemoveWhere<T>(this IList<T> list, Func<T, bool> predicate)
	{
		// Goes backwards so each RemoveAt shifts only indices already visited.
		for (int index = list.Count - 1; index >= 0; index--)
		{
			if (predicate(list[index]))
			{
				list.RemoveAt(index);
			}
		}
	}

	public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
	{
		// Each Add raises its own change notification.
		foreach (T item in items)
		{
			collection.Add(item);
		}
	}
}
