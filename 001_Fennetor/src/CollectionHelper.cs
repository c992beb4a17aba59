using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Sequence helpers of the analyzers. The filters hand on the items that match and dispose the
/// others when they are disposable (file and folder entries of a walk).
/// </summary>
public static class CollectionHelper
{
    public static IEnumerable<T> Filter<T>(IEnumerable<T> source, Predicate<T> predicate)
    {
        foreach (T item in source)
        {
            if (predicate(item))
            {
                yield return item;
            }
            else
            {
                (item as IDisposable)?.Dispose();
            }
        }
    }

    public static void ForEach<T>(IEnumerable<T> source, Action<T> action)
    {
        foreach (T item in source)
        {
            action(item);
        }
    }

    public static bool Any<T>(IEnumerable<T> source)
    {
        return source != null && source.Any();
    }

    /// <summary>
    /// The sequence, or an empty one for null.
    /// </summary>
    public static IEnumerable<T> OrEmpty<T>(IEnumerable<T> source)
    {
        return source ?? Enumerable.Empty<T>();
    }

    public static TValue GetValueOrDefault<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
    {
        TValue value;
        return dictionary.TryGetValue(key, out value) ? value : default(TValue);
    }

    /// <summary>
    /// A dictionary of the values by key; a later value with the same key replaces the earlier.
    /// </summary>
    public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(IEnumerable<TValue> source, Func<TValue, TKey> keySelector, IEqualityComparer<TKey> comparer)
    {
        Dictionary<TKey, TValue> result = new Dictionary<TKey, TValue>(comparer ?? EqualityComparer<TKey>.Default);
        foreach (TValue value in source)
        {
            result[keySelector(value)] = value;
        }
        return result;
    }

    public static Dictionary<TKey, TValue> ToDictionary<TKey, TSource, TValue>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector, IEqualityComparer<TKey> comparer)
    {
        Dictionary<TKey, TValue> result = new Dictionary<TKey, TValue>(comparer ?? EqualityComparer<TKey>.Default);
        foreach (TSource item in source)
        {
            result[keySelector(item)] = valueSelector(item);
        }
        return result;
    }

    /// <summary>
    /// The greatest item by the comparison (the first of equal ones), or the default when there
    /// is none.
    /// </summary>
    public static T MaxOrDefault<T>(IEnumerable<T> source, Comparison<T> comparison)
    {
        T best = default(T);
        bool found = false;
        foreach (T item in source)
        {
            if (!found || comparison(item, best) > 0)
            {
                best = item;
                found = true;
            }
        }
        return best;
    }
}
