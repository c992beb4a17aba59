/*
 * Dictionary lookups that fall back to a factory or to a default value when the key is missing.
 */
using System;
using System.Collections.Generic;

public static class DictionaryExtensions
{
	/// <summary>
	/// On a miss the factory runs once and its value is stored, so later calls with the same key
	/// return that value without calling the factory again.
	/// </summary>
	public static TValue GetOrAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, Func<TValue> factory)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(dictionary != null);
		Guard.ThrowIfFalse<ArgumentNullException>(factory != null);
		TValue value;
		if (dictionary.TryGetValue(key, out value))
		{
			return value;
		}
		value = factory();
		dictionary.Add(key, value);
		return value;
	}

	public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(dictionary != null);
		return CollectionHelper.GetValueOrDefault<TKey, TValue>(dictionary, key);
	}

	/// <summary>
	/// Unlike GetOrAdd, the factory value is returned but not stored, so the dictionary is never
	/// changed and the factory runs again on every miss.
	/// </summary>
	public static TValue GetOrCreate<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> factory)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(dictionary != null);
		TValue result = default(TValue);
		if (!dictionary.TryGetValue(key, out result))
		{
			return factory();
		}
		return result;
	}
}
