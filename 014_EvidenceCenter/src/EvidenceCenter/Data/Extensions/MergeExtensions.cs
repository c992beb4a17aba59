using System;
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Data.Extensions
{
    public static class MergeExtensions
    {
        /// <summary>
        /// Merges a stored list with a newer one: keeps, in their stored order, the items that the
        /// newer list still has (by the given equality) and drops the rest. Items only in the newer
        /// list are left for the caller to add.
        /// </summary>
        public static IEnumerable<T> Merge<T>(this IEnumerable<T> existing, IEnumerable<T> incoming, Func<T, T, bool> equals)
        {
            if (existing == null)
                return Enumerable.Empty<T>();
            var newer = incoming?.ToList() ?? new List<T>();
            return existing.Where(item => newer.Any(other => equals(item, other)));
        }
    }
}
