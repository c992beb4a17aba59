/*
 * Predefined search for steganography apps that returns resource keys as its name and progress
 * text and searches the indexed properties.
 */
using System.Collections.Generic;

public class SteganographySearch : PredefinedSearchBase
{
	public override string Name()
	{
		return "Properties_Resources_SteganographyApps";
	}

	public override string Pattern()
	{
		return "Properties_Resources_SearchingForSteganographyApps";
	}

	public override PredefinedSearchEnum Preset()
	{
		return PredefinedSearchEnum.SteganographyApps;
	}

	public override IEnumerable<SearchProperty> GetSearchTypes()
	{
		return SearchProperty.IndexedProperties;
	}
}
