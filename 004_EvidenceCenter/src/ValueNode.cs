/*
 * Abstract value-node base: Wrap returns existing nodes as they are and wraps any other value,
 * null included, in a Literal.
 */
using System;
using System.Runtime.CompilerServices;

public abstract class ValueNode
{
	[NonSerialized]
	internal string Tag;

	protected static ValueNode Wrap(object value, string label = null)
	{
		if (value is ValueNode result)
		{
			return result;
		}
		return new Literal(value, label);
	}

	public virtual void Configure(string key, string value)
	{
	}

	public abstract ValueNode Clone();
}
