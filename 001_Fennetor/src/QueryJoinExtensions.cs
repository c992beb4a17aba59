/*
 * Inner-join helpers that return only outer elements. Each outer element appears once for every
 * inner element whose key matches, and outer elements with no match drop out. The enumerable
 * overloads call Enumerable.Join with a result selector that returns its first argument. The
 * queryable overloads build that selector as an expression tree for Queryable.Join. The If
 * overloads join only when their flag is set, and otherwise return the source unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

public static class QueryJoinExtensions
{
	/// <summary>
	/// Holds, for each closed generic type, one instance and a lazily filled delegate to TakeFirst.
	/// JoinOnKeys uses this delegate as its result selector, so calls with the same type arguments
	/// reuse it.
	/// </summary>
	[Serializable]
	private sealed class FirstResultCache<TSource, TInner, TKey>
	{
		public static readonly FirstResultCache<TSource, TInner, TKey> Instance;

		public static Func<TSource, TInner, TSource> CachedFirstSelector;

		static FirstResultCache()
		{
			Instance = new FirstResultCache<TSource, TInner, TKey>();
		}

		public FirstResultCache()
		{
		}

		internal TSource TakeFirst(TSource source, TInner inner)
		{
			return source;
		}
	}

	/// <summary>
	/// Same pattern, but for an identity key selector, which JoinOnSameKey uses because there each
	/// inner element is its own key.
	/// </summary>
	[Serializable]
	private sealed class IdentityKeyCache<TSource, TKey>
	{
		public static readonly IdentityKeyCache<TSource, TKey> Instance;

		public static Func<TKey, TKey> CachedKeySelector;

		static IdentityKeyCache()
		{
			Instance = new IdentityKeyCache<TSource, TKey>();
		}

		public IdentityKeyCache()
		{
		}

		internal TKey Identity(TKey key)
		{
			return key;
		}
	}

	/// <summary>
	/// A separate first-result cache for InnerJoin; its delegate is not shared with
	/// FirstResultCache.
	/// </summary>
	[Serializable]
	private sealed class FirstResultCache2<TSource, TInner, TKey>
	{
		public static readonly FirstResultCache2<TSource, TInner, TKey> Instance;

		public static Func<TSource, TInner, TSource> CachedResultSelector;

		static FirstResultCache2()
		{
			Instance = new FirstResultCache2<TSource, TInner, TKey>();
		}

		public FirstResultCache2()
		{
		}

		internal TSource TakeFirst2(TSource source, TInner inner)
		{
			return source;
		}
	}

	[Serializable]
	private sealed class IdentityKeyCache2<TSource, TKey>
	{
		public static readonly IdentityKeyCache2<TSource, TKey> Instance;

		public static Func<TKey, TKey> CachedKeySelector;

		static IdentityKeyCache2()
		{
			Instance = new IdentityKeyCache2<TSource, TKey>();
		}

		public IdentityKeyCache2()
		{
		}

		internal TKey Identity2(TKey key)
		{
			return key;
		}
	}

	/// <summary>
	/// Holds the caller's two key selectors and turns their results into Wrapper&lt;T2&gt; values;
	/// T0 is the outer type, T1 the inner type and T2 the key type.
	/// </summary>
	private sealed class SelectorPair<T0, T1, T2>
	{
		public Func<T0, T2> FirstSelector;

		public Func<T1, T2> SecondSelector;

		public SelectorPair()
		{
		}

		internal Wrapper<T2> SelectFirst(T0 value)
		{
			return new Wrapper<T2>(FirstSelector(value));
		}

		internal Wrapper<T2> SelectSecond(T1 value)
		{
			return new Wrapper<T2>(SecondSelector(value));
		}
	}

	public static IEnumerable<TSource> JoinOnKeys<TSource, TInner, TKey>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector)
	{
		SelectorPair<TSource, TInner, TKey> selectors = new SelectorPair<TSource, TInner, TKey>();
		selectors.FirstSelector = outerKeySelector;
		selectors.SecondSelector = innerKeySelector;
		// Keys are compared as Wrapper<TKey> values, so which pairs match depends on how
		// Wrapper<TKey> defines equality. InnerJoin instead compares raw TKey values. The ??
		// assignment builds the cached delegate only on the first call.
		return System.Linq.Enumerable.Join<TSource, TInner, Wrapper<TKey>, TSource>(source, inner, new Func<TSource, Wrapper<TKey>>(selectors.SelectFirst), new Func<TInner, Wrapper<TKey>>(selectors.SelectSecond), FirstResultCache<TSource, TInner, TKey>.CachedFirstSelector ?? (FirstResultCache<TSource, TInner, TKey>.CachedFirstSelector = FirstResultCache<TSource, TInner, TKey>.Instance.TakeFirst));
	}

	/// <summary>
	/// Each inner element is its own key. For example, source [1,2,3], inner [20,20,30] and
	/// keySelector x =&gt; x*10 give 2, 2, 3.
	/// </summary>
	public static IEnumerable<TSource> JoinOnSameKey<TSource, TInner>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TInner> keySelector)
	{
		return JoinOnKeys<TSource, TInner, TInner>(source, inner, keySelector, IdentityKeyCache<TSource, TInner>.CachedKeySelector ?? (IdentityKeyCache<TSource, TInner>.CachedKeySelector = IdentityKeyCache<TSource, TInner>.Instance.Identity));
	}

	/// <summary>
	/// Compares raw keys with the default equality comparer and discards the inner element. Like
	/// Enumerable.Join, the result is deferred, so the selectors run only when it is enumerated.
	/// </summary>
	public static IEnumerable<TSource> InnerJoin<TSource, TInner, TKey>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector)
	{
		return System.Linq.Enumerable.Join(source, inner, outerKeySelector, innerKeySelector, FirstResultCache2<TSource, TInner, TKey>.CachedResultSelector ?? (FirstResultCache2<TSource, TInner, TKey>.CachedResultSelector = FirstResultCache2<TSource, TInner, TKey>.Instance.TakeFirst2));
	}

	public static IEnumerable<TSource> InnerJoinOnKey<TSource, TInner>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TInner> keySelector)
	{
		return InnerJoin<TSource, TInner, TInner>(source, inner, keySelector, IdentityKeyCache2<TSource, TInner>.CachedKeySelector ?? (IdentityKeyCache2<TSource, TInner>.CachedKeySelector = IdentityKeyCache2<TSource, TInner>.Instance.Identity2));
	}

	/// <summary>
	/// The result selector (s, i) =&gt; s is built as an expression tree rather than a delegate,
	/// because Queryable.Join takes an Expression and passes it to the query provider.
	/// </summary>
	public static IQueryable<TSource> QueryJoin<TSource, TInner, TKey>(this IQueryable<TSource> source, IQueryable<TInner> inner, Expression<Func<TSource, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector)
	{
		ParameterExpression sourceParameter = System.Linq.Expressions.Expression.Parameter(typeof(TSource), ProfileHelper.TransformText("", 15));
		ParameterExpression innerParameter = System.Linq.Expressions.Expression.Parameter(typeof(TInner), ProfileHelper.TransformText("", 15));
		return System.Linq.Queryable.Join(source, inner, outerKeySelector, innerKeySelector, System.Linq.Expressions.Expression.Lambda<Func<TSource, TInner, TSource>>(sourceParameter, sourceParameter, innerParameter));
	}

	/// <summary>
	/// The inner key selector is the identity lambda i =&gt; i, so each inner row is matched on its
	/// whole value.
	/// </summary>
	public static IQueryable<TSource> QueryJoinOnKey<TSource, TInner>(this IQueryable<TSource> source, IQueryable<TInner> inner, Expression<Func<TSource, TInner>> outerKeySelector)
	{
		ParameterExpression innerParameter = System.Linq.Expressions.Expression.Parameter(typeof(TInner), ProfileHelper.TransformText("", 6));
		return QueryJoin<TSource, TInner, TInner>(source, inner, outerKeySelector, System.Linq.Expressions.Expression.Lambda<Func<TInner, TInner>>(innerParameter, innerParameter));
	}

	/// <summary>
	/// innerFactory is called only when condition is true, so otherwise the inner sequence is never
	/// built. When condition is false, the source comes back as is, without the dropping or
	/// repeating a join would cause; the next three overloads follow the same rule.
	/// </summary>
	public static IEnumerable<TSource> JoinIf<TSource, TInner, TKey>(this IEnumerable<TSource> source, bool condition, Func<IEnumerable<TInner>> innerFactory, Func<TSource, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector)
	{
		if (condition)
		{
			return JoinOnKeys<TSource, TInner, TKey>(source, innerFactory(), outerKeySelector, innerKeySelector);
		}
		return source;
	}

	public static IEnumerable<TSource> JoinIfOnKey<TSource, TInner>(this IEnumerable<TSource> source, bool condition, Func<IEnumerable<TInner>> innerFactory, Func<TSource, TInner> keySelector)
	{
		if (condition)
		{
			return JoinOnSameKey<TSource, TInner>(source, innerFactory(), keySelector);
		}
		return source;
	}

	public static IEnumerable<TSource> InnerJoinIf<TSource, TInner, TKey>(this IEnumerable<TSource> source, bool condition, Func<IEnumerable<TInner>> innerFactory, Func<TSource, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector)
	{
		if (condition)
		{
			return InnerJoin<TSource, TInner, TKey>(source, innerFactory(), outerKeySelector, innerKeySelector);
		}
		return source;
	}

	public static IEnumerable<TSource> InnerJoinIfOnKey<TSource, TInner>(this IEnumerable<TSource> source, bool condition, Func<IEnumerable<TInner>> innerFactory, Func<TSource, TInner> keySelector)
	{
		if (condition)
		{
			return InnerJoinOnKey<TSource, TInner>(source, innerFactory(), keySelector);
		}
		return source;
	}

	public static IQueryable<TSource> QueryJoinIf<TSource, TInner, TKey>(this IQueryable<TSource> source, bool condition, Expression<Func<IQueryable<TInner>>> innerFactory, Expression<Func<TSource, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector)
	{
		if (condition)
		{
			// The factory expression is compiled and invoked here, at call time, so only the query
			// it returns reaches the join; QueryJoinIfOnKey does the same.
			return QueryJoin<TSource, TInner, TKey>(source, innerFactory.Compile()(), outerKeySelector, innerKeySelector);
		}
		return source;
	}

	public static IQueryable<TSource> QueryJoinIfOnKey<TSource, TInner>(this IQueryable<TSource> source, bool condition, Expression<Func<IQueryable<TInner>>> innerFactory, Expression<Func<TSource, TInner>> keySelector)
	{
		if (condition)
		{
			return QueryJoinOnKey<TSource, TInner>(source, innerFactory.Compile()(), keySelector);
		}
		return source;
	}
}
