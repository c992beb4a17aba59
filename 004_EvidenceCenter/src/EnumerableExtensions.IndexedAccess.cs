/*
 * Extension helpers for lists and sequences: a bounds-checked index read, two ways to build a
 * dictionary from a sequence, key-based distinct filtering, ordering by a match function, and
 * conditional bulk adds. The dictionary, distinct and ordering methods each create a small helper
 * object, set its fields, and pass one of its methods to ForEach, Where or OrderBy, so that object
 * carries the state for that one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class EnumerableExtensions
{
/// <summary>
/// Returns default(T) for any index outside 0 to Count-1 instead of throwing; with Count 3, index 3
/// or -1 both give default.
/// </summary>
public static T GetAtIndexOrDefault<T>(this IList<T> list, int index)
    {
        if (index>= list.Count|| 0 > index)
        { return default;
        }
        
        return list[(index)] ;
    }
public static Dictionary<TKey,TValue>ToDictionaryByIndex<TKey,TValue,TSource>(this IEnumerable<TSource>source,Func<int,TSource,TKey>keySelector,Func<int,TSource,TValue>valueSelector)
    {
        Dictionary<TKey,TValue>entries;
        var builder=new DictionaryBuilder<TKey,TValue,TSource>
        {
        KeySelector = keySelector,
        ValueSelector = valueSelector         }
        
        ;
        
        // Only sources that implement the non-generic ICollection get a presized dictionary; other
        // sequences start with default capacity and grow.
        if (source is System.Collections.ICollection collection)
        { entries =new Dictionary<TKey,TValue>(collection.Count);
        }
        else
        { entries =new Dictionary<TKey,TValue>();
        }

        // Entries is assigned before the ForEach pass, and builder.Entries is what gets returned.
        builder.Entries =entries;
        
        source.ForEach(builder.AddEntry);
        return builder.Entries;
    }public static void AddPair<TKey,TValue>(this Dictionary<TKey,TValue>dictionary,KeyValuePair<TKey,TValue>pair){dictionary.Add(pair.Key,pair.Value);}
public static Dictionary<TKey,TValue>ToDictionaryByIndex<TKey,TValue,TSource>(this IEnumerable<TSource>source,Func<int,TSource,KeyValuePair<TKey,TValue>>pairSelector)
    {
        Dictionary<TKey,TValue>entries;
        var adder=new DictionaryPairAdder<TKey,TValue,TSource>{PairSelector = pairSelector};
        
        if (source is System.Collections.ICollection collection)
        { entries =new Dictionary<TKey,TValue>(collection.Count);
        }
        else
        { entries =new Dictionary<TKey,TValue>();
        }

        adder.Entries =entries;
        
        source.ForEach(adder.AddPair);
        return adder.Entries;
    }
public static IEnumerable<TSource>DistinctBy<TSource,TKey>(this IEnumerable<TSource>source,Func<TSource,TKey>keySelector)
        =>source.DistinctByWithComparer<TSource,TKey>(keySelector,default(IEqualityComparer<TKey>));

    public static IEnumerable<TSource>DistinctByWithComparer<TSource,TKey>(this IEnumerable<TSource>source,Func<TSource,TKey>keySelector,IEqualityComparer<TKey>comparer)
    {
        // These checks run at call time, not when the deferred Where result is enumerated.
        if (source == null)
        { throw new  ArgumentNullException(nameof(source));
        } if (keySelector == null)
        { throw new ArgumentNullException(nameof(keySelector));}var filter=new HashSetFilter<TSource,TKey>{
        Selector = keySelector         };
        filter.Seen=new HashSet<TKey>(comparer);return source.Where(filter.AddUnique); }

    public static IEnumerable<T>OrderByIndex<T>(this IEnumerable<T>source,IEnumerable<T>order,Func<T,T,bool>equality)
    {var holder=new OrderedSequenceHolder<T>{Source = order,
        Equality = equality         };
        // OrderBy is a stable sort, so elements whose FindMatch keys tie keep their order from
        // source.
        return source.OrderBy(holder.FindMatch) ;
    }

    /// <summary>
    /// The predicate sees the collection as it grows, so a check such as !c.Contains(x) also drops
    /// repeats within items itself.
    /// </summary>
    public static ICollection<T>AddAllWhere<T>(this ICollection<T>collection,IEnumerable<T>items,Func<ICollection<T>,T,bool>predicate)
    { foreach (var item in items)
        {if (predicate(collection,item))
            { collection.Add(item);
           
            }
        }
        
        return collection;
    }}
