/*
 * An immutable pair of an items value and an is-file-based value, with value equality, a combined
 * hash and a text form; the debugger hides its backing fields.
 */
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class ScanItemSet<T0, T1>
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly T0 items;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly T1 isFileBased;

	public T0 Items
	{
		get
		{
			return this.items;
		}
	}

	public T1 IsFileBased
	{
		get
		{
			return this.isFileBased;
		}
	}

	[DebuggerHidden]
	public ScanItemSet(T0 items, T1 isFileBased)
	{
		this.items = items;
		this.isFileBased = isFileBased;
	}

	[DebuggerHidden]
	public override bool Equals(object obj)
	{
		ScanItemSet<T0, T1> other = obj as ScanItemSet<T0, T1>;
		if (this == other)
		{
			return true;
		}
		if (other == null)
		{
			return false;
		}
		// Equal only when both components match under their default comparers; null or an object
		// of another type gives false.
		return EqualityComparer<T0>.Default.Equals(this.items, other.items)
			&& EqualityComparer<T1>.Default.Equals(this.isFileBased, other.isFileBased);
	}

	[DebuggerHidden]
	public override int GetHashCode()
	{
		// Mixes both component hashes with a seed and multiplier; unchecked lets the products wrap
		// on overflow instead of throwing.
		return unchecked((590457571 * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(this.items)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(this.isFileBased));
	}

	[DebuggerHidden]
	public override string ToString()
	{
		object[] array = new object[2];
		T0 t = this.items;
		// A null component is formatted as an empty string.
		array[0] = (t != null) ? t.ToString() : null;
		T1 t2 = this.isFileBased;
		array[1] = (t2 != null) ? t2.ToString() : null;
		return string.Format(null, "{{ Items = {0}, IsFileBased = {1} }}", array);
	}
}
