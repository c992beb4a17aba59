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
	public static IEnumerable<T> WrapList<T>(this IList<T> A_0) {
	    return new ReadOnlyListIterator<T>(-2) { Source = A_0 };
	}
	public static IEnumerable<T> ConcatAll<T>(params IEnumerable<T>[] A_0) {
	    return new ArrayConcatIterator<T>(-2) { Sources = A_0 };
	}
	public static IEnumerable<T> Batch<T>(this IEnumerable<T> A_0, int A_1) {
	    if (A_1 <= 0)
	        throw new ArgumentOutOfRangeException();
	    if (A_1 == 1)
	        return A_0;
	
	    var ads = new {
	        parts = A_0.ToList()
	    };
	    var adt = (ads.parts.Count - 1) / A_1 + 1;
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
	public static IEnumerable<IEnumerable<T>> SplitIntoGroups<T>(this IEnumerable<T> A_0, int A_1) {
	    var ads = new {
	        l = A_1
	    };
	
	    return A_0
	        .Select((a, s) => Tuple.Create(s, a))
	        .GroupBy(e => e.Item1 / ads.l)
	        .Select(e => e.Select(a => a.Item2).ToList())
	        .ToList();
	}
	public static void ForEach<T>(this IEnumerable<T> A_0, Action<T, T, int> action) {
		var ads = new {
			parts = A_0,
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
	public static Pair<T, IEnumerable<T>> CloneAll<T>(this IEnumerable<T> A_0, T A_1_source) where T: ICloneable {
		var current = default(T);
		var b = A_0.Select(a => {
			var clone = (T)a.Clone();
			if (ReferenceEquals(a, A_1_source))
				current = clone;
			return clone;
		}).ToList();
		return new Pair<T, IEnumerable<T>>(current, b);
	}
	public static Dictionary<TKey, TElement> DistinctByWithComparer<TKey, TElement>(this IEnumerable<TElement> A_0, Func<TElement, TKey> A_1_getter, IEqualityComparer<TKey> A_2_comparer = default(IEqualityComparer<TKey>)) {
		return A_0.ToDictionaryWithValues(A_1_getter, a => a, A_2_comparer);
	}
	public static Dictionary<TKey, TValue> ToDictionaryWithValues<TSource, TKey, TValue>(this IEnumerable<TSource> A_0, Func<TSource, TKey> A_1_keySelector, Func<TSource, TValue> A_2_valueSelector, IEqualityComparer<TKey> A_3_comparer = default(IEqualityComparer<TKey>)) {
		var ads = new {
			result = new Dictionary<TKey, TValue>(A_3_comparer),
			source = AsLazySequence(A_0),
			keySelector = A_1_keySelector,
			valueSelector = A_2_valueSelector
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
	public static T GetValueOrDefault<TKey, T>(this Dictionary<TKey, T> A_0, TKey A_1) {
		return A_0.GetValueOrFallback(A_1, () => default(T));
	}
	public static T GetReadOnlyValueOrDefault<TKey, T>(this IReadOnlyDictionary<TKey, T> A_0, TKey A_1) {
		return A_0.GetReadOnlyOrFallback(A_1, () => default(T));
	}
	public static T GetValueOrFallback<TKey, T>(this Dictionary<TKey, T> A_0, TKey A_1, Func<T> A_2_creator) {
		if (!A_0.TryGetValue(A_1, out var ads))
			return A_2_creator();
		return ads;
	}
	public static T GetOrAdd<TKey, T>(this Dictionary<TKey, T> A_0, TKey A_1, Func<T> A_2_creator) {
		var ads = new {
			source = A_0,
			key = A_1,
			creator = A_2_creator
		};
	
		if (ads.source.TryGetValue(ads.key, out var adt))
			return adt;
	
		adt = ads.creator();
		ads.source.Add(ads.key, adt);
		return adt;
	}
	public static T GetReadOnlyOrFallback<TKey, T>(this IReadOnlyDictionary<TKey, T> A_0, TKey A_1, Func<T> A_2_creator) {
		if (!A_0.TryGetValue(A_1, out var ads))
			return A_2_creator();
		return ads;
	}
	public static IEnumerable<T> AsSequence<T>(object A_0) {
		return A_0 as IEnumerable<T> ?? new[] { (T)A_0 };
	}
	public static void AddRange<T>(this ICollection<T> A_0, IEnumerable<T> A_1_value) {
		var ads = new {
			holder = A_0,
			values = A_1_value
		};
	
		ads.values?.ForEach(ads.holder.Add);
	}
	public static void AddIfNotNull<T>(this IList<T> A_0, T A_1_value) {
		var ads = new { holder = A_0, value = A_1_value };
		if (ads.value != null)
			ads.holder?.Add(ads.value);
	}
	public static TResult ToDictionaryByIndex<T, TKey, TResult>(this IEnumerable<T> A_0, Func<T, TKey> keySelector, Func<T, TKey, TResult> resultSelector) {
		return A_0.MinByWithComparer(keySelector, Comparer<TKey>.Default, resultSelector);
	}
	public static T MinByKey<T, TKey>(this IEnumerable<T> A_0, Func<T, TKey> keySelector) {
		return A_0.MinByWithComparer(keySelector, Comparer<TKey>.Default, (a, b) => a);
	}
	public static TResult MinByWithComparer<T, TKey, TResult>(this IEnumerable<T> A_0, Func<T, TKey> keySelector, IComparer<TKey> comparer, Func<T, TKey, TResult> resultSelector) {
		var ads = new {
			source = A_0,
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
	public static T MaxByKey<T, TKey>(this IEnumerable<T> A_0, Func<T, TKey> keySelector) {
		return MaxByComparer(A_0, keySelector, Comparer<TKey>.Default);
	}
}
