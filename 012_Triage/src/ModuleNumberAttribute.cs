/*
 * Marks a module with one integer Number; it may appear once per module and is not inherited.
 */
using System;

[AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
internal sealed class ModuleNumberAttribute : Attribute
{
	public readonly int Number;

	public ModuleNumberAttribute(int number)
	{
		Number = number;
	}
}
