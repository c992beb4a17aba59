/*
 * Provides helpers for sequences, lists and arrays: index-aware iteration, bounds-checked element
 * access, array joining and slicing, maximum and de-duplication queries, and regex match
 * iteration. The index-passing ForEach runs on ForEachUntil, SkipElements on Slice, MaxBy on
 * MaxOrDefault and TryGetElement on IsValidIndex. The helpers keep no shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;

using Fennetor.IO;

public static partial class EnumerableExtensions {
	[ExcludeFromCodeCoverage]
	public static void ClearList<T>(this IList<T> list) {
		// A null list is ignored instead of throwing.
		list?.Clear();
	}

	[ExcludeFromCodeCoverage]
	public static int IndexOf<T>(this IEnumerable<T> source, T value) where T : class {
		// Returns the position of the first item that is the same reference as value, since == on
		// a class-constrained T compares references; with no match the null pair falls through to
		// -1.
		return
			source.Select((item, index) => new {
				index,
				item
			})
				.FirstOrDefault(pair => pair.item == value)?.index ??
			-1;
	}

	[ExcludeFromCodeCoverage]
	public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
		foreach (T item in source) {
			action(item);
		}
	}

	public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action) {
		source.ForEachUntil((item, index) => {
			action(item, index);

			// Returning false never stops the loop, so every item is visited with its zero-based
			// index.
			return false;
		});
	}

	public static void ForEachUntil<T>(this IEnumerable<T> source, Func<T, int, bool> stop) {
		int index = 0;
		foreach (T item in source) {
			// A true result breaks before the index advances, so no later item is seen.
			if (stop(item, index)) {
				break;
			}

			index++;
		}
	}

	public static void ForEachMatch(string input, string pattern, Action<Match> action) {
		// Steps through NextMatch until a match fails; with no match, action is never called.
		for (Match match = Regex.Match(input, pattern, RegexOptions.Compiled);
		     match.Success;
		     match = match.NextMatch()
		    ) {
			action(match);
		}
	}

	public static bool AnyWithIndex<T>(this IEnumerable<T> source, Func<int, T, bool> predicate) {
		int num = 0;
		foreach (T item in source) {
			if (predicate(num, item)) {
				return true;
			}

			num++;
		}

		return false;
	}

	[ExcludeFromCodeCoverage]
	public static IEnumerable<T> OrderWith<T>(this IEnumerable<T> source, IComparer<T> comparer) {
		if (comparer == null) {
			// A null comparer leaves the source unsorted.
			return source;
		}

		return source.OrderBy(item => item, comparer);
	}

	[ExcludeFromCodeCoverage]
	[return: NotNull]
	public static T[] FlattenArrays<T>(params T[][] arrays) {
		// The length is the sum of all lengths, and offset moves past each copied array; for [1,2]
		// and [3] the second copy starts at 2, giving [1,2,3].
		T[] result = new T[arrays.Sum((T[] array) => array.Length)];
		int offset = 0;
		for (int i = 0; i < arrays.Length; i++) {
			T[] array = arrays[i];
			Array.Copy(array, 0, result, offset, array.Length);
			offset += array.Length;
		}

		return result;
	}

	[ExcludeFromCodeCoverage]
	[return: NotNull]
	public static T[] JoinArrays<T>([NotNull] T[] first, [NotNull] T[] second) {
		T[] result = new T[first.Length + second.Length];

		Array.Copy(first, 0, result, 0, first.Length);
		Array.Copy(second, 0, result, first.Length, second.Length);

		return result;
	}

	[return: NotNull]
	public static T[] Slice<T>([NotNull] T[] array, int start, int length) {
		T[] result = new T[length];
		Array.Copy(array, start, result, 0, length);
		return result;
	}

	[return: NotNull]
	public static T[] SkipElements<T>(T[] array, int count) {
		// Keeps the tail after the first count items; for five elements and count 2 it copies
		// indexes 2 to 4.
		return Slice(array, count, array.Length - count);
	}

	[ExcludeFromCodeCoverage]
	public static TResult MaxBy<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector, TResult defaultValue = default(TResult),
	                        Comparer<TResult> comparer = null) where TResult : struct {
		return source.Select(selector).MaxOrDefault(defaultValue, comparer);
	}

	[ExcludeFromCodeCoverage]
	public static T MaxOrDefault<T>(this IEnumerable<T> source, T defaultValue = default(T), Comparer<T> comparer = null) where T : struct {
		if (source == null) {
			throw new ArgumentNullException(ProfileHolder.DecodeString("", 9));
		}

		comparer = comparer ?? Comparer<T>.Default;
		T max = default(T);
		bool found = false;
		foreach (T item in source) {
			// The first item seeds the running max, so default(T) is never a candidate; an empty
			// source returns defaultValue, and the strict greater-than keeps the earliest of equal
			// maxima.
			if (!found) {
				max = item;
				found = true;
			}
			else if (comparer.Compare(item, max) > 0) {
				max = item;
			}
		}

		return found ? max : defaultValue;
	}

	[ExcludeFromCodeCoverage]
	public static IEnumerable<T> DistinctBy<T>(this IEnumerable<T> source, Func<T, T, bool> equals) where T : IKeyAbstraction {
		// Hash codes come from each item's Id, while the equals delegate decides equality.
		return source.Distinct(new DelegateEqualityComparer<T>(equals, item => item.Id.GetHashCode()));
	}

	public static IEnumerable<T> IntersectSets<T>(this IEnumerable<IEnumerable<T>> sources, IEqualityComparer<T> comparer = null) {
		// An iterator, so each enumeration starts with its own empty set.
		HashSet<T> seen = new HashSet<T>(comparer);
		foreach (T distinct in from sequence in sources
		                       from item in sequence
		                       where seen.Add(item)
		                       select item) {
			yield return distinct;
		}
	}

	public static Tuple<int, T> FindWithIndex<T>(this IEnumerable<T> source, Predicate<T> predicate,
	                                 int offset = 0) where T : class {
		// With offset 10, a match at the third item reports 12; with no match the result is null.
		return source.Select((item, index) => new Tuple<int, T>(index + offset, item))
			.FirstOrDefault(pair => predicate(pair.Item2));
	}

	public static bool IsValidIndex<T>(this T[] array, int index) {
		if (0 > index) {
			return false;
		}

		return index < array.Length;
	}

	public static bool IsValidListIndex<T>(this IList<T> list, int index) {
		if (0 > index) {
			return false;
		}

		return index < list.Count;
	}

	public static bool TryGetElement<T>(this T[] array, int index, out T value) {
		if (array.IsValidIndex(index)) {
			value = array[index];
			return true;
		}

		value = default(T);
		return false;
	}

	public static bool TryGetListElement<T>(this IList<T> list, int index, out T value) {
		// Out of range gives default(T) and false.
		if (0 <= index && index < list.Count) {
			value = list[index];
			return true;
		}

		value = default(T);
		return false;
	}
}
