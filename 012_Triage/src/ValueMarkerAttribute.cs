/*
 * Empty marker attribute for properties, fields, parameters and return values.
 */
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, Inherited = false)]
sealed class ValueMarkerAttribute : Attribute
{
}
