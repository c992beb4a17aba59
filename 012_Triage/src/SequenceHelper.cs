using System;
using System.Collections.Generic;

/// <summary>
/// Runs an action on each element of a sequence in order; a null sequence runs nothing.
/// </summary>
internal static class SequenceHelper
{
	public static void ForEach<T>(IEnumerable<T> source, Action<T> action)
	{
		if (source == null)
		{
			return;
		}
		foreach (T item in source)
		{
			action(item);
		}
	}

	public static void ForEach<T>(IEnumerable<T> source, Action<T, int> action)
	{
		if (source == null)
		{
			return;
		}
		int index = 0;
		foreach (T item in source)
		{
			action(item, index++);
		}
	}

	/// <summary>
	/// Visits the tree under <paramref name="roots"/> depth first, each node before its children,
	/// with its depth (0 for the roots); stops as soon as <paramref name="visit"/> returns true.
	/// </summary>
	public static bool Traverse<T>(IEnumerable<T> roots, Func<T, IEnumerable<T>> children, Func<T, int, bool> visit)
	{
		return Traverse(roots, children, visit, 0);
	}

	private static bool Traverse<T>(IEnumerable<T> nodes, Func<T, IEnumerable<T>> children, Func<T, int, bool> visit, int level)
	{
		if (nodes == null)
		{
			return false;
		}
		foreach (T node in nodes)
		{
			if (visit(node, level) || Traverse(children(node), children, visit, level + 1))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The sequence itself, or an empty one for null.
	/// </summary>
	public static IEnumerable<T> OrEmpty<T>(IEnumerable<T> source)
	{
		return source ?? new T[0];
	}
}
