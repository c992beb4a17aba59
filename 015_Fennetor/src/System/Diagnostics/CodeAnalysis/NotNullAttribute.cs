#pragma warning disable IDE0079
// ReSharper disable once CheckNamespace
using System;
using System.Diagnostics.CodeAnalysis;
#pragma warning restore IDE0079

namespace System.Diagnostics.CodeAnalysis
{
	/// <summary>Indicates that the specified method parameter or return value should never be null.</summary>
	[AttributeUsage(
		AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue,
		Inherited = false)]
	internal sealed class NotNullAttribute : Attribute
	{
		/// <summary>
		/// Declared internally because the targeted framework does not ship this attribute; the
		/// compiler matches it by its full name.
		/// </summary>
		public NotNullAttribute()
		{
		}
	}
}
