/*
 * Named column-value term that always reports the quantified kind, passing null as base's third
 * argument.
 */
using System;
using System.Runtime.CompilerServices;

public class NamedColumnValue : NamedTerm
{
	[NonSerialized]
	internal string Label;

	[SpecialName]
	protected override TermKind GetTermKind()
	{
		return TermKind.Quantified;
	}

	public NamedColumnValue(string name, object value)
		: base(name, value, null)
	{
	}
}
