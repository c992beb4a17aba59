/*
 * Compares objects by identity only: equality is reference equality, and hashing uses
 * RuntimeHelpers.GetHashCode, ignoring any overrides. Instance lazily creates one shared comparer
 * per T.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;


public class ReferenceComparer<T> : EqualityComparer<T> where T : class
{
	public static IEqualityComparer<T> Instance()
	{
		return ReferenceComparer<T>.cached ?? (ReferenceComparer<T>.cached = new ReferenceComparer<T>());
	}

		private static IEqualityComparer<T> cached;

	public override bool Equals(T x, T y)
	{
		return x == y;
	}

		public override int GetHashCode(T obj)
	{
		return RuntimeHelpers.GetHashCode(obj);
	}

		
}
