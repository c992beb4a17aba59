/*
 * Compares descriptors by Id alone, treating null as Id -1; GetHashCode dereferences its argument.
 */
using System.Collections.Generic;

public class RecordKeyComparer : IEqualityComparer<IHashSetDescriptor>
{
	public bool Equals(IHashSetDescriptor x, IHashSetDescriptor y)
	{
		int first = x != null ? x.Id : -1;
		int second = y != null ? y.Id : -1;
		return first.Equals(second);
	}

	public int GetHashCode(IHashSetDescriptor obj)
	{
		return obj.Id;
	}
}
