/*
 * Attaches one or more parameter names to a property, parameter or return value. Each name is kept
 * read-only, is hidden from debugger views and is read through ParameterName.
 */
using System;
using System.Diagnostics;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
internal sealed class ParameterNameAttribute : Attribute
{
	public string ParameterName
	{
		get
		{
			return parameterName;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly string parameterName;

	public ParameterNameAttribute(string parameterName)
	{
		this.parameterName = parameterName;
	}
}
