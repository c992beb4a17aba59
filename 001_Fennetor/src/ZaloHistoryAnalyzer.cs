/*
 * Tells the scanner where ZaloX history data lives: a SQLite filename-based search heuristic, with
 * one more SQLite file rule added, and ZaloX as the reported type.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ZaloHistoryAnalyzer : BaseApplicationProfileAnalyzer
{
	internal const string HistoryTable = "history";

	internal const string ItemsTable = "items";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// Each read builds a new heuristic, so the Add below never piles rules onto an earlier
			// returned instance.
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText("", 17), new SQLiteFileHeuristic(ProfileHelper.TransformText("", 17), new string[1] { ProfileHelper.TransformText("", 17) }));
			profileSearchHeuristic.DbHeuristics.Add(new SQLiteFileHeuristic(ProfileHelper.TransformText("", 17), new string[1] { ProfileHelper.TransformText("", 17) }));
			return profileSearchHeuristic;
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.ZaloX;
	}
}
