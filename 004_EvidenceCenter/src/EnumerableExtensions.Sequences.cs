/*
 * Extension helpers for picking maxima, filling arrays, building Cartesian products, flattening,
 * and walking trees or linked chains. The tree walks all go through SearchDescendants, a
 * depth-first pre-order search that stops at the first node its predicate accepts. The chain walks
 * follow a single next-node selector until it returns null. CollectTree and the EnumerateChain
 * methods reuse ForEachChain with a predicate that never stops, and collect every visited node
 * into an eager list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

public static partial class EnumerableExtensions
{
    /// <summary>
    /// Returns the element with the largest key, using the first element as the starting maximum;
    /// throws InvalidOperationException on an empty source.
    /// </summary>
    public static TSource MaxByComparer<TSource, TKey>(this IEnumerable<TSource> this_, Func<TSource, TKey> selector, IComparer<TKey> comparer)
    {
        if( this_ == null )
        {
            throw new ArgumentNullException();
        }

        if( selector == null )
        {
            throw new ArgumentNullException();
        }

        if( comparer == null )
        {
            throw new ArgumentNullException();
        }

        using( var e = this_.GetEnumerator())
        {
            if( !e.MoveNext() )
            {
                throw new InvalidOperationException();
            }

            var max = e.Current;
            var maxKey = selector.Invoke(max);

            while(e.MoveNext())
            {
                var current = e.Current;
                var currentKey = selector.Invoke(current);

                // Only a strictly greater key replaces the maximum, so on ties the earliest
                // element wins, e.g. keys 3, 5, 5 return the second element.
                if( comparer.Compare(currentKey, maxKey) > 0 )
                {
                    max = current;
                    maxKey = currentKey;
                }
            }

            return max;
        }
    }

    /// <summary>
    /// Equivalent of LINQ <code>TSource[] Enumerable.ToArray&lt;TSource&gt;(this IEnumerable&lt;TSource&gt; source)</code>
    /// plus <code>TSource[] Enumerable.Append&lt;TSource&gt;(this IEnumerable&lt;TSource&gt; source, TSource element)</code>.
    /// </summary>
    public static TSource[] AppendToArray<TSource>( this IEnumerable<TSource> source, TSource element)
    {
        return source.Append(element).ToArray();
    }

    /// <summary>
    /// Overwrites every slot of the array in place with map(index) and returns the same array, so
    /// it can be chained after an allocation such as new T[3].
    /// </summary>
    public static TSource[] FillArray<TSource>(this TSource[] this_, Func<int,TSource> map)
    {
        int idx = default;
        for(idx=0; idx < this_.Length; idx++)
        {
            this_[idx] = map(idx);
        }

        return this_;
    }

    /// <summary>
    /// Equivalent of <code>IEnumerable&lt;TSource&gt; Enumerable.Empty&lt;TSource&gt;()</code>
    /// plus <code>Enumerable.Aggregate</code>.
    /// </summary>
    public static IEnumerable<IEnumerable<TSource>> ConcatSequences<TSource>(this IEnumerable<IEnumerable<TSource>> sequences)
    {
        // The seed must hold one empty sequence rather than none, otherwise every step would
        // multiply against nothing and the result would always be empty.
        IEnumerable<IEnumerable<TSource>> emptyProduct = new[] {
            Enumerable.Empty<TSource>()
        };
        return sequences.Aggregate(
            emptyProduct,
            (accumulator, sequence) =>
                from accseq in accumulator
                from item in sequence
                select accseq.Concat(new[] {item}));
    }

    /// <summary>
    /// The Cartesian product of exactly two sequences, as two-element sequences: {a,b} with {c}
    /// gives {a,c},{b,c}.
    /// </summary>
    public static IEnumerable<IEnumerable<TSource>> PairSequences<TSource>(this IEnumerable<TSource> source1, IEnumerable<TSource> source2)
    {
        IEnumerable<IEnumerable<TSource>> seq = new[] { source1, source2 };
        IEnumerable<IEnumerable<TSource>> emptyProduct = new[] {
            Enumerable.Empty<TSource>()
        };
        
        return seq.Aggregate(
            emptyProduct,
            (accumulator, sequence) =>
                from accseq in accumulator
                from item in sequence
                select accseq.Concat(new[] {item}));
    }

    /// <summary>
    /// Returns the zero-based index of the first item the predicate accepts, or -1 when none does,
    /// stopping at the first match.
    /// </summary>
    public static int DistinctBy<TSource>(this IEnumerable<TSource> this_, Func<TSource,bool> func)
    {
        int idx = default;

        if( this_ == null )
        {
            throw new ArgumentNullException();
        }

        if( func == null )
        {
            throw new ArgumentNullException();
        }

        idx = 0;
        using( var e = this_.GetEnumerator())
        {
            while(e.MoveNext())
            {
                var item = e.Current;

                if( func.Invoke( item) )
                {
                    return idx;
                }

                idx++;
            }
        }

        return -1;
    }

    /// <summary>
    /// Filtering is deferred, so the predicate runs only when the result is enumerated; items are
    /// not disposed here.
    /// </summary>
    public static IEnumerable<TSource> FilterDisposables<TSource>(this IEnumerable<TSource> this_, Predicate<TSource> predicate) where TSource: IDisposable
    {
        IEnumerable<TSource> where = default;

        return where = this_.Where(x=> predicate(x));
    }

    /// <summary>
    /// Lazily flattens each item's child sequence; each inner enumerator is disposed once it is
    /// exhausted or the consumer stops early, but the items themselves are not.
    /// </summary>
    public static IEnumerable<TResult> DistinctBy<TSource,TResult>(this IEnumerable<TSource> this_, Func<TSource,IEnumerable<TResult>> selector)
        where TSource : IDisposable
    {
        using( var e = this_.GetEnumerator())
        {
            while(e.MoveNext() )
            {
                var item = e.Current;

                using( var ee = selector.Invoke(item).GetEnumerator() )
                {
                    while(ee.MoveNext())
                    {
                        yield return ee.Current;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps the greatest element and disposes each other element as soon as it loses a comparison,
    /// so the caller owns only the returned element; an empty source returns null.
    /// </summary>
    public static TSource FindExtreme<TSource>(this IEnumerable<TSource> this_, Comparison<TSource> comparison)
        where TSource : class, IDisposable
    {
        TSource max = default;

        {
            TSource current = default;
            using(var e = this_.GetEnumerator())
            {
                while(e.MoveNext() )
                {
                    current = e.Current;

                    // A null maximum means nothing has been kept yet, so the current element is
                    // taken as is, without comparison or disposal.
                    if( max == null )
                    {
                        max = current;
                    }
                    else
                    {
                        var discarded = current;

                        if( comparison(current, max) > 0)
                        {
                            // Exchange stores the new winner and hands back the previous maximum,
                            // which then becomes the element to dispose; on a tie the newer
                            // element is disposed instead.
                            discarded = Interlocked.Exchange(ref max, current);
                        }

                        using( discarded )
                        {
                        }
                    }
                }
            }
        }

        return max;
    }

    /// <summary>
    /// Re-yields the source through an iterator, so reading is deferred and callers cannot cast the
    /// result back to the source collection type.
    /// </summary>
    public static IEnumerable<TSource> AsLazySequence<TSource>(this IEnumerable<TSource> this_)
    {
        foreach( var item in this_ )
        {
            yield return item;
        }
    }

    /// <summary>
    /// Eagerly collects the root and all its descendants in depth-first pre-order.
    /// </summary>
    public static IEnumerable<TSource> CollectTree<TSource>(this TSource this_, Func<TSource, IEnumerable<TSource>> selector)
    {
        var lst = new List<TSource>();
        ForEachChain(this_, selector, x => 
        {
            lst.Add(x);
        });

        return lst;
    }

    public static void ForEachChain<TSource>(TSource this_,Func<TSource, IEnumerable<TSource>> selector, Action<TSource> action)
    {
        // Returning false means the search never finds a match, so every node is visited.
        AnyDescendant(this_, selector, x =>
        {
            action(x);
            return false;
        });
    }

    /// <summary>
    /// Flattens one level only; children of the returned items are not expanded.
    /// </summary>
    public static IEnumerable<TSource> DistinctBy<TSource>(this IEnumerable<TSource> this_, Func<TSource, IEnumerable<TSource>> selector)
    {
        return this_.SelectMany(x => selector(x));
    }

    /// <summary>
    /// Applies the action to the successors of the start node, not the start node itself, until the
    /// selector returns null.
    /// </summary>
    public static void ForEachChain<TSource>(TSource this_, Func<TSource, TSource> selector, Action<TSource> action)
    {
        AnyDescendant(this_, selector, x =>
        {
            action(x);
            return false;
        });
    }

    public static bool AnyDescendant<TSource>(TSource this_, Func<TSource, IEnumerable<TSource>> selector, Func<TSource,int,bool> predicate)
    {
        return SearchDescendants(0, this_, selector, predicate);
    }

    /// <summary>
    /// Tests the node at the given depth (the root is 0) before its children. It returns true as
    /// soon as any node in the subtree matches. Recursion depth grows with tree depth, and a cyclic
    /// selector never terminates.
    /// </summary>
    private static bool SearchDescendants<TSource>(int level, TSource this_,Func<TSource, IEnumerable<TSource>> selector, Func<TSource,int,bool> predicate)
    {
        var todo = predicate(this_, level);

        if( todo )
        {
            return true;
        }
        
        selector(this_).ForEach(x =>
        {
            // After a match, the guard stops the remaining children from being searched.
            if( !todo )
            {
                todo = SearchDescendants(level + 1, x, selector, predicate);
            }
        });
        return todo;
    }

    public static bool AnyDescendant<TSource>(TSource this_, Func<TSource, IEnumerable<TSource>> selector, Func<TSource, bool> predicate)
    {
        return AnyDescendant<TSource>(this_, selector, (x, level) => predicate(x));
    }

    /// <summary>
    /// Follows the chain from the start node's successor. It stops at a null successor or the first
    /// node the predicate accepts, and it never tests the start node.
    /// </summary>
    public static void AnyDescendant<TSource>(TSource this_, Func<TSource, TSource> selector, Func<TSource,bool> predicate)
    {
        var next = selector.Invoke(this_);

        if( next == null || predicate(next) )
            return;
        
        AnyDescendant(next, selector, predicate);
    }

    /// <summary>
    /// Same result as CollectTree: the root first, then its descendants in pre-order.
    /// </summary>
    public static IEnumerable<TSource> EnumerateChain<TSource>(TSource this_, Func<TSource, IEnumerable<TSource>> selector)
    {
        var lst = new List<TSource>();
        ForEachChain(this_, selector, x =>
        {
            lst.Add(x);
        });

        return lst;
    }

    /// <summary>
    /// Returns only the successors of the start node, e.g. a→b→c→null gives {b, c}.
    /// </summary>
    public static IEnumerable<TSource> EnumerateChain<TSource>(TSource this_, Func<TSource, TSource> selector)
    {
        var lst = new List<TSource>();
        ForEachChain(this_, selector, x =>
        {
            lst.Add(x);
        });

        return lst;
    }

    public static bool ConcatSequences<TSource>(this IEnumerable<TSource> this_)
    {
        // True for null or an empty sequence; Any reads at most the first element.
        return this_ == null || !this_.Any();
    }
}
