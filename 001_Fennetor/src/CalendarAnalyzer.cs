/*
 * Defines a filename-based profile, named through ProfileHelper.TransformText and filed under the
 * Calendars kind.
 */
using EvidenceCenter.Base;

internal sealed class CalendarAnalyzer : FilenameProfileBase
{
	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 0);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 15,
				Build = 0,
				Version = 0
			};
		}
	}

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.Calendars;
	}
}
