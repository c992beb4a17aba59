/*
 * Detects a browser profile from a single SQLite file: its name must match a transformed constant
 * and it must hold a table of that same name. The profile is named from the parent path of its
 * directory, not from the file.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

internal sealed class DownloadRecordAnalyzer : BrowserProfileFinder2
{
	private const string DataFileName = "data.db";

	internal const string DownloadRecordFolderName = "download_record";

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		// The same TransformText result serves as file name and table name, so changing one
		// changes both checks.
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("?(&4<-j$30(\".&", 18), file.Name))
		{
			// Reached only on a name match, so non-matching files are never opened as databases.
			return SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("?(&4<-j$30(\".&", 18), options);
		}
		return false;
	}

	protected override string GetProfileName(FileInfo file, DirectoryInfo directory)
	{
		return TypedProfileBase<BrowserProfile>.GetParentPath(directory);
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 7,
		Minor = 8,
		Build = 2,
		Version = 612
	};

	public override BrowserType GetBrowserType()
	{
		return BrowserType.Qwant;
	}
}
