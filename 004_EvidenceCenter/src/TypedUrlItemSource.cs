/*
 * Yields a typed-URL key's link as one searchable string property; any other key yields an empty
 * sequence.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class TypedUrlItemSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction itemKey)
    {
        ITypedUrl typedUrl = itemKey as ITypedUrl;
        if (typedUrl != null)
        {
            // The key must also be a FavoriteRecord, or this cast throws.
            yield return Tuple.Create(SearchProperty.Link, typeof(string), (object)((FavoriteRecord)typedUrl).GetLink());
        }
    }
}
