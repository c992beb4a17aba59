/*
 * Extension helpers for nullable projection, batching and grouping, pairwise visits, cloning,
 * dictionary building and lookup, and minimum search over sequences. Several helpers route through
 * one another: the dictionary lookups share the fallback-by-callback pattern, and the min/max
 * helpers funnel into a single-pass comparer search.
 */
using System.Collections.Generic;
using System;
using System.Collections.Concurrent;
using System.Linq;

public static partial class EnumerableExtensions {
	public static U NullableSelectOrDefault<T, U>(this T? q, Func<T, U> makeResult, U defaultValue = default(U)) where T : struct {
		return q==null ? defaultValue : makeResult(q.Value);
	}
	public static U SelectIfNotNull<T, U>(this T q, Func<T, U> makeResult, U defaultValue = default(U)) where T : class {
		return q==null ? defaultValue : makeResult(q);
	}
	public static IEnumerable<T> WrapList<T>(this IList<T> list) {
	    return new ReadOnlyListIterator<T>(-2) { Source = list };
	}
	public static IEnumerable<T> ConcatAll<T>(params IEnumerable<T>[] sources) {
	    return new ArrayConcatIterator<T>(-2) { Sources = sources };
	}
	/// <summary>
	/// Builds ceil(count/batchSize) groups by index modulo that count and concatenates them, so
	/// items are reordered: 7 items with batchSize 3 give groups of indices {0,3,6},{1,4},{2,5},
	/// yielding 0,3,6,1,4,2,5. A batchSize of 1 returns the source untouched.
	/// </summary>
	public static IEnumerable<T> Batch<T>(this IEnumerable<T> source, int batchSize) {
	    if (batchSize <= 0)
	        throw new ArgumentOutOfRangeException();
	    if (batchSize == 1)
	        return source;
	
	    var ads = new {
	        parts = source.ToList()
	    };
	    // Integer ceiling; an empty list gives (-1)/3+1 = 1 because C# division truncates toward
	    // zero, and no groups are produced.
	    var adt = (ads.parts.Count - 1) / batchSize + 1;
	    return ConcatAll(ads.parts
	        .Select((a, s) => new {
	            index = s,
	            item = a
	        })
	        .GroupBy(e => e.index % adt)
	        .Select(a =>
	            a.Select(e => e.item))
	        .ToArray());
	}
	/// <summary>
	/// Consecutive chunks by index / groupSize, built eagerly: 5 items with size 2 give
	/// [0,1],[2,3],[4].
	/// </summary>
	public static IEnumerable<IEnumerable<T>> SplitIntoGroups<T>(this IEnumerable<T> source, int groupSize) {
	    var ads = new {
	        l = groupSize
	    };
	
	    return source
	        .Select((a, s) => Tuple.Create(s, a))
	        .GroupBy(e => e.Item1 / ads.l)
	        .Select(e => e.Select(a => a.Item2).ToList())
	        .ToList();
	}
	/// <summary>
	/// Calls the action for each item paired with every later item, so [a,b,c] yields
	/// (a,b),(a,c),(b,c); the source is enumerated again for each element through Skip.
	/// </summary>
	public static void ForEach<T>(this IEnumerable<T> source, Action<T, T, int> action) {
		var ads = new {
			parts = source,
			action = action
		};
		
		ads
			.parts
			.Select((a, i) => new { item = a, index = i })
			.SelectMany(pair => ads
				.parts
				.Skip(pair.index + 1)
				.Select(a => Tuple.Create(pair.item, a)))
			.ForEach((a, i) => ads.action(a.Item1, a.Item2, i));
	}
	/// <summary>
	/// Returns the clones plus the clone of the element that is reference-equal to source, or
	/// default when none matches.
	/// </summary>
	public static Pair<T, IEnumerable<T>> CloneAll<T>(this IEnumerable<T> items, T source) where T: ICloneable {
		var current = default(T);
		var b = items.Select(a => {
			var clone = (T)a.Clone();
			if (ReferenceEquals(a, source))
				current = clone;
			return clone;
		}).ToList();
		return new Pair<T, IEnumerable<T>>(current, b);
	}
	/// <summary>
	/// Keeps the first element seen for each key.
	/// </summary>
	public static Dictionary<TKey, TElement> DistinctByWithComparer<TKey, TElement>(this IEnumerable<TElement> source, Func<TElement, TKey> getter, IEqualityComparer<TKey> comparer = default(IEqualityComparer<TKey>)) {
		return source.ToDictionaryWithValues(getter, a => a, comparer);
	}
	/// <summary>
	/// The first occurrence of a key wins and null keys are skipped; a null comparer makes the
	/// Dictionary use the default key equality.
	/// </summary>
	public static Dictionary<TKey, TValue> ToDictionaryWithValues<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector, IEqualityComparer<TKey> comparer = default(IEqualityComparer<TKey>)) {
		var ads = new {
			result = new Dictionary<TKey, TValue>(comparer),
			source = AsLazySequence(source),
			keySelector = keySelector,
			valueSelector = valueSelector
		};
	
		ads
			.source
			.ForEach((a, i) => {
				var adu = ads.keySelector(a);
				if (null == adu || ads.result.ContainsKey(adu))
					return;
				ads.result.Add(adu, ads.valueSelector(a));
			});
	
		return ads.result;
	}
	public static T GetValueOrDefault<TKey, T>(this Dictionary<TKey, T> dictionary, TKey key) {
		return dictionary.GetValueOrFallback(key, () => default(T));
	}
	public static T GetReadOnlyValueOrDefault<TKey, T>(this IReadOnlyDictionary<TKey, T> dictionary, TKey key) {
		return dictionary.GetReadOnlyOrFallback(key, () => default(T));
	}
	public static T GetValueOrFallback<TKey, T>(this Dictionary<TKey, T> dictionary, TKey key, Func<T> creator) {
		if (!dictionary.TryGetValue(key, out var ads))
			return creator();
		return ads;
	}
	/// <summary>
	/// The creator runs only on a miss, and its result is stored so later calls return the same
	/// value.
	/// </summary>
	public static T GetOrAdd<TKey, T>(this Dictionary<TKey, T> dictionary, TKey key, Func<T> creator) {
		var ads = new {
			source = dictionary,
			key = key,
			creator = creator
		};
	
		if (ads.source.TryGetValue(ads.key, out var adt))
			return adt;
	
		adt = ads.creator();
		ads.source.Add(ads.key, adt);
		return adt;
	}
	public static T GetReadOnlyOrFallback<TKey, T>(this IReadOnlyDictionary<TKey, T> dictionary, TKey key, Func<T> creator) {
		if (!dictionary.TryGetValue(key, out var ads))
			return creator();
		return ads;
	}
	/// <summary>
	/// A value that already is an IEnumerable&lt;T&gt; is returned as is; anything else is cast to
	/// T and wrapped in a one-element array, so the cast throws if it is not a T.
	/// </summary>
	public static IEnumerable<T> AsSequence<T>(object value) {
		return value as IEnumerable<T> ?? new[] { (T)value };
	}
	public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> values) {
		var ads = new {
			holder = collection,
			values = values
		};
	
		// A null values sequence adds nothing.
		ads.values?.ForEach(ads.holder.Add);
	}
	public static void AddIfNotNull<T>(this IList<T> list, T value) {
		var ads = new { holder = list, value = value };
		if (ads.value != null)
			ads.holder?.Add(ads.value);
	}
	/// <summary>
	/// Returns resultSelector applied to the element with the smallest key and that key.
	/// </summary>
	public static TResult ToDictionaryByIndex<T, TKey, TResult>(this IEnumerable<T> source, Func<T, TKey> keySelector, Func<T, TKey, TResult> resultSelector) {
		return source.MinByWithComparer(keySelector, Comparer<TKey>.Default, resultSelector);
	}
	public static T MinByKey<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector) {
		return source.MinByWithComparer(keySelector, Comparer<TKey>.Default, (a, b) => a);
	}
	/// <summary>
	/// Single pass keeping the current minimum; an empty source throws. The strict less-than keeps
	/// the first of equal keys: keys 3,1,1 select the second element.
	/// </summary>
	public static TResult MinByWithComparer<T, TKey, TResult>(this IEnumerable<T> source, Func<T, TKey> keySelector, IComparer<TKey> comparer, Func<T, TKey, TResult> resultSelector) {
		var ads = new {
			source = source,
			comparer = comparer,
			keySelector = keySelector,
			resultSelector = resultSelector,
		};
		using (var ed = ads.source.GetEnumerator()) {
			if (!ed.MoveNext())
				throw new InvalidOperationException("");
		
			var adq = ed.Current;
			var adv = keySelector(adq);
			while(ed.MoveNext()){
				var cur = keySelector(ed.Current);
				if(ads.comparer.Compare(cur, adv)<0){
					adq = ed.Current;
					adv = cur;
				}
			}
			return ads.resultSelector(adq, adv);
		}
	}
	public static T MaxByKey<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector) {
		return MaxByComparer(source, keySelector, Comparer<TKey>.Default);
	}
}
