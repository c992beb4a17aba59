/*
 * Finds profiles through a SQLite filename heuristic built from the prefix origin_db_ and an empty
 * second string, with the same prefix given to the content heuristic. It reports Origin as the
 * application type, with a fixed analyzer version.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class OriginUserInfoAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string DatabaseFilePrefix = "origin_db_";

	internal const string UserInfosTableName = "USER_INFOS";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateSqliteFilenameBased("origin_db_", string.Empty, new SQLiteFileHeuristic("origin_db_", null));
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 5,
				Revision = 4,
				Version = 1
			};
		}
	}

	[SpecialName]
	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Origin;
	}
}
