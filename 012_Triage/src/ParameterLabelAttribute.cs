/*
 * Attribute that stores a parameter name, and one target may carry several of them.
 */
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
sealed class ParameterLabelAttribute : Attribute
{
    public ParameterLabelAttribute(string parameterName) => this.parameterName = parameterName;

    public string ParameterName => parameterName;
    private readonly string parameterName;
}
