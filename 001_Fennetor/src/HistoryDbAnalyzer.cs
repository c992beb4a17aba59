/*
 * Tells the profile search where history lives: either of two file names, plus a folder-name rule,
 * with results typed to one browser.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base;

internal sealed class HistoryDbAnalyzer : BrowserProfileSearchBase
{
	internal const string PlistFileName = "History.plist";

	private const string DatabaseFileName = "History.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// The list heuristic and its folder rule are rebuilt on each get, so the Add below
			// never accumulates entries across reads.
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameListBased(new string[2]
			{
				ProfileHelper.TransformText("3omk#7sdJT\\r$2|!", 12),
				ProfileHelper.TransformText("C_:g0rt", 12)
			});
			profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("3v(d<}d<7{.ce$", 12)));
			return profileSearchHeuristic;
		}
	}

	public override BrowserType GetBrowserType()
	{
		return BrowserType.MobileSafari;
	}
}
