/*
 * A marker attribute that can be placed only on properties and carries no data.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Attributes
{
	[AttributeUsage(AttributeTargets.Property)]
	public class SaveState : Attribute
	{
	}
}
