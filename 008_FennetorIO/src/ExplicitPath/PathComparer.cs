/*
 * Compares path strings after passing each one through BasePath.NormalizePath, using
 * invariant-culture, case-insensitive string rules. The same normalization feeds equality, hashing
 * and ordering, so paths that compare equal also hash equally. The shared Instance serves all
 * callers.
 */
using System;
using System.Collections.Generic;

namespace Fennetor.IO.ExplicitPath
{
    public class PathComparer : IEqualityComparer<string>, IComparer<string>
    {
        private static readonly PathComparer instance = new PathComparer();

        public bool Equals(string x, string y)
        {
            // The reference checks treat two nulls as equal and a single null as unequal before
            // any normalization is attempted.
            if (Object.ReferenceEquals(x, y))
                return true;
            if (Object.ReferenceEquals(x, null))
                return false;
            if (Object.ReferenceEquals(y, null))
                return false;
            return StringComparer.Equals(BasePath.NormalizePath(x), BasePath.NormalizePath(y));
        }

        public int GetHashCode(string obj)
        {
            return StringComparer.GetHashCode(BasePath.NormalizePath(obj));
        }

        public int Compare(string x, string y)
        {
            return StringComparer.Compare(BasePath.NormalizePath(x), BasePath.NormalizePath(y));
        }

        private static StringComparer StringComparer => StringComparer.InvariantCultureIgnoreCase;

        public static PathComparer Instance => instance;
    }
}
