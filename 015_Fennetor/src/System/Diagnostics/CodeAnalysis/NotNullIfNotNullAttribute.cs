#pragma warning disable IDE0079
// ReSharper disable once CheckNamespace
using System;
using System.Diagnostics.CodeAnalysis;
#pragma warning restore IDE0079

namespace System.Diagnostics.CodeAnalysis
{
	/// <summary>Indicates that the output is not null if the named parameter is not null.</summary>
	[AttributeUsage(
		AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue,
		AllowMultiple = true,
		Inherited = false)]
	internal sealed class NotNullIfNotNullAttribute : Attribute
	{
		/// <summary>
		/// Kept only so the compiler and analyzers can read the named parameter back.
		/// </summary>
		private readonly string _parameterName;

		/// <summary>
		/// The name must match a parameter of the annotated member exactly, so nameof is the safe
		/// way to pass it.
		/// </summary>
		public NotNullIfNotNullAttribute(string parameterName) => _parameterName = parameterName;
		public string ParameterName => _parameterName;
	}
}
