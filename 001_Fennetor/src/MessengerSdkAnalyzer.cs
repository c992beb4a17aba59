/*
 * Finds profiles in a file named messenger-sdk, using a SQLite content heuristic built from the
 * MessagesData and ParticipantsData table names. It reports LinkedIn as the application type, with
 * a fixed analyzer version.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class MessengerSdkAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string DatabaseFileName = "messenger-sdk";

	internal const string MessagesTableName = "MessagesData";

	internal const string ParticipantsTableName = "ParticipantsData";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateSqliteFilenameBased("messenger-sdk", new SQLiteFileHeuristic(new string[]
			{
				"MessagesData",
				"ParticipantsData"
			}));
		}
	}

	/// <summary>
	/// This version sets Revision rather than Build alongside the major and minor numbers.
	/// </summary>
	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 4,
				Minor = 1,
				Revision = 793,
				Version = 0
			};
		}
	}

	[SpecialName]
	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.LinkedIn;
	}
}
