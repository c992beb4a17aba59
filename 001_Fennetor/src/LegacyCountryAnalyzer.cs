/*
 * Country analyzer tagged LegacyCountry; it accepts a plist only when the base class finds the key
 * present.
 */
using System.Runtime.CompilerServices;

internal sealed class LegacyCountryAnalyzer : CountryProfileAnalyzerBase
{
	[SpecialName]
	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.LegacyCountry;
	}

	[SpecialName]
	protected override bool ShouldInvert()
	{
		return false;
	}
}
