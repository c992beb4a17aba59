/*
 * Defines a filename-based profile, named through ProfileHelper.TransformText and filed under the
 * Pictures kind.
 */
using EvidenceCenter.Base;

internal sealed class PhotosAnalyzer : FilenameProfileBase
{
	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 12);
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

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.Pictures;
	}
}
