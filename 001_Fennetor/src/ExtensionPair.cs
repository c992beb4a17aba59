/*
 * Immutable pair with value equality: two instances are equal when both Key and extensionData
 * compare equal under their types' default comparers. The hash mixes both hashes, so equal pairs
 * hash alike. ExtensionRegistry uses the pair to carry each extension together with its handler
 * through a grouping query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

internal sealed class ExtensionPair<TKey, TData>
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TKey key;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TData data;

	public TKey Key
	{
		get
		{
			return key;
		}
	}

	public TData extensionData
	{
		get
		{
			return data;
		}
	}

	[DebuggerHidden]
	public ExtensionPair(TKey key, TData data)
	{
		this.key = key;
		this.data = data;
	}

	[DebuggerHidden]
	public override bool Equals(object value)
	{
		ExtensionPair<TKey, TData> other = value as ExtensionPair<TKey, TData>;
		// The reference check settles comparing a pair with itself. The as-cast yields null for
		// objects of any other type, so those return false.
		if ((object)this == other)
		{
			return true;
		}
		if (other == null)
		{
			return false;
		}
		if (!EqualityComparer<TKey>.Default.Equals(key, other.key))
		{
			return false;
		}
		return EqualityComparer<TData>.Default.Equals(data, other.data);
	}

	[DebuggerHidden]
	public override int GetHashCode()
	{
		return (unchecked(1290400048 * -1521134295) + EqualityComparer<TKey>.Default.GetHashCode(key)) * -1521134295 + EqualityComparer<TData>.Default.GetHashCode(data);
	}

	[DebuggerHidden]
	public override string ToString()
	{
		return string.Format((IFormatProvider)null, ProfileHelper.TransformText(string.Empty, 15), new object[2]
		{
			key?.ToString(),
			data?.ToString()
		});
	}
}
