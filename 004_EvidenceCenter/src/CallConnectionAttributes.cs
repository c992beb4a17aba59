/*
 * Yields search attributes for a call entry: time, duration and both UINs as property, declared
 * type and value triples; keys that are not ICallEntry yield an empty sequence.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class CallConnectionAttributes : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction profileKey)
    {
        ICallEntry callEntry = profileKey as ICallEntry;
        if (callEntry == null)
        {
            yield break;
        }
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), callEntry.TimeUtc);
        // Declared as int?, so a missing duration can be null.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Duration, typeof(int?), callEntry.Duration);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.FromUin, typeof(string), callEntry.FromUin);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ToUin, typeof(string), callEntry.ToUin);
    }
}
