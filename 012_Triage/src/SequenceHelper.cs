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

	public static void l<T>(IEnumerable<T> source, Action<T> action)
	{
		ForEach(source, action);
	}
	/// <summary>
	/// The sequence itself, or an empty one for null.
	/// </summary>
	public static IEnumerable<T> OrEmpty<T>(IEnumerable<T> source)
	{
		return source ?? new T[0];
	}
}
