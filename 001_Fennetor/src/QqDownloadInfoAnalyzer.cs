/*
 * Matches a browser download-info SQLite file by three chained checks on its name, its tables and
 * one further table pattern.
 */
using Fennetor.IO;

internal sealed class QqDownloadInfoAnalyzer : BrowserProfileFinder2
{
	private const string HistoryFileName = "History";

	internal const string DownloadInfoFolderName = "qq_download_info";

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		// && short-circuits, so the database is read only after the name matches; the file name
		// equals the first required table, and the second table is also searched with one pattern.
		return NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("\u00015[8Yr7K5k)g", 19)) && SqliteDatabase.FileContainsAllTables(file, new string[2]
		{
			ProfileHelper.TransformText("\u00015[8Yr7K5k)g", 19),
			ProfileHelper.TransformText("ooCO71cìHןkc", 19)
		}, options) && SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("ooCO71cìHןkc", 19), new string[1] { ProfileHelper.TransformText("9w$nq^", 19) }, options);
	}
}
