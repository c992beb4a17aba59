/*
 * Describes a browser profile finder with its own names for the profile, data folder, web data,
 * login data and preferences, all TransformText results, and default names for the rest. A file is
 * a profile when its name equals that configured profile name and its SQLite database yields a
 * match for one table and pattern. The static constructor fills fileNames before MatchesProfile
 * can read it.
 */
using Fennetor.IO;
using EvidenceCenter.Base;

internal sealed class VersionEightProfileAnalyzer : BrowserProfileFinder2
{
	private static readonly BrowserFileNames fileNames;

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		// Compares against the configured profile name, not the default one, so the custom name
		// drives detection.
		if (NameMatcher.AreEqual(fileNames.GetProfileFile(), file.Name))
		{
			// The table and pattern use a different second argument to TransformText than the
			// names set below.
			return SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("}qvh!b>em^cfe!;^qpb", 0), new string[1] { ProfileHelper.TransformText("<<5>?#y", 0) }, options);
		}
		return false;
	}

	/// <summary>
	/// A new version object with fixed values is built on each read.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 8,
		Minor = 5,
		Build = 221,
		Version = 0
	};

	public override BrowserFileNames GetBrowserDetails()
	{
		return fileNames;
	}

	static VersionEightProfileAnalyzer()
	{
		// Custom and default names are mixed: only five fields get their own values here.
		BrowserFileNames names = default(BrowserFileNames);
		names.SetBrowserName(ProfileHelper.TransformText("Baidu", 13));
		names.SetProfileFile(ProfileHelper.TransformText("\"', ks}xx{!k8qoz{i||\"", 13));
		names.SetDatabaseFile(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFile());
		names.SetDataFolder(ProfileHelper.TransformText("#4<='1!m!<&k1):c+82-;", 13));
		names.SetExcludedFile(BrowserProfileFinder2.DefaultFileNames.GetExcludedFile());
		names.SetDatabaseFolder(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFolder());
		names.SetWebDataFile(ProfileHelper.TransformText("883!1>2o3'!)=)9!5o#082);", 13));
		names.SetLoginDataFile(ProfileHelper.TransformText("<$;.8;).o7=&5", 13));
		names.SetBookmarksFile(BrowserProfileFinder2.DefaultFileNames.GetBookmarksFile());
		names.SetPreferencesFile(ProfileHelper.TransformText("396$<#1>", 13));
		names.SetFaviconsFile(BrowserProfileFinder2.DefaultFileNames.GetFaviconsFile());
		fileNames = names;
	}
}
