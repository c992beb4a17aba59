/*
 * Supplies the base loader with a search pattern, a filter that accepts every match, and a fixed
 * application type.
 */
using System;
using System.Linq;
using EvidenceCenter.DataModel.Interfaces;

sealed class DefaultDroneProfileLoader : DroneProfileLoader
{
	/// <summary>
	/// The stored pattern is the listed characters in reverse order.
	/// </summary>
	internal static readonly string SearchPattern = new string(new[] { 'd', 'y', 'n', 'a', 'm', 'i', 'c', '.', 'x', 'm', 'l', '.', 'z', 'i', 'p' }.AsEnumerable().Reverse().ToArray());

	internal override string GetSearchPattern()
	{
		return SearchPattern;
	}

	internal override Func<string, bool> GetFileFilter()
	{
		return ( str ) => true;
	}

	internal override ApplicationType GetApplicationType()
	{
		return ApplicationType.DJIGo;
	}
}
