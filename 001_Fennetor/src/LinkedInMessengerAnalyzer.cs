/*
 * Declares a profile analyzer whose search heuristic matches files by name against a list of two
 * databases, linkedin.db and linkedin_messenger.db. It reports LinkedIn as the application type,
 * along with a fixed analyzer version.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class LinkedInMessengerAnalyzer : BaseApplicationProfileAnalyzer
{
	public const string LinkedInDatabaseName = "linkedin.db";

	private const string MessengerDatabaseName = "linkedin_messenger.db";

	private const string PackageName = "com.linkedin.android";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// Only the file names are given here, with no SQLite table heuristic attached.
			return ProfileSearchHeuristic.CreateFilenameListBased(new string[]
			{
				"linkedin.db",
				"linkedin_messenger.db"
			});
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 4,
				Minor = 1,
				Build = 589,
				Version = 1
			};
		}
	}

	[SpecialName]
	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.LinkedIn;
	}
}
