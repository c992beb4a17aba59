/*
 * Null-conditional helpers that apply a selector only to a non-null source.
 */
using System;

public static class NullSafeExtensions
{
	public static TResult IfNotNull<TResult, TSource>(this TSource source, Func<TSource, TResult> selector) where TSource : class
	{
		Guard.ThrowIfNull(selector, null);
		// A null source gives default(TResult), for example null or 0, and selector is not called.
		if (!object.Equals(source, null))
		{
			return selector(source);
		}
		return default(TResult);
	}

	public static TResult IfNotNullOr<TResult, TSource>(this TSource source, Func<TSource, TResult> selector, Func<TResult> fallback) where TSource : class
	{
		Guard.ThrowIfNull(selector, null);
		if (!object.Equals(source, null))
		{
			return selector(source);
		}
		// fallback is invoked only when source is null.
		return fallback();
	}
}
