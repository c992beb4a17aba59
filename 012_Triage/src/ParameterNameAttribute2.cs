/*
 * Attribute that holds one parameter name string; it may be applied several times to a property,
 * parameter or return value.
 */
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
internal sealed class ParameterNameAttribute2 : Attribute {
	private readonly string parameterName;

	public ParameterNameAttribute2(string parameterName) {
		this.parameterName = parameterName;
	}
	public string ParameterName => parameterName;
}
