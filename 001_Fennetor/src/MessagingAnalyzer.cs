/*
 * Defines a filename-based profile, named through ProfileHelper.TransformText and filed under the
 * Documents kind.
 */
using EvidenceCenter.Base;

internal sealed class MessagingAnalyzer : FilenameProfileBase
{
	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 10);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 0,
				Build = 0,
				Version = 0
			};
		}
	}

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.Documents;
	}
}
