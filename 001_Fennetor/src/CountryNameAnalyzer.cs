/*
 * Configures a filename-based profile analyzer: it supplies the name to match, reports version
 * 10.12 and returns the CountryName profile kind for its base class to use.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;

internal sealed class CountryNameAnalyzer : FilenameProfileBase
{
	[SpecialName]
	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 11);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 12,
				Build = 0,
				Version = 0
			};
		}
	}

	[SpecialName]
	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.CountryName;
	}
}
