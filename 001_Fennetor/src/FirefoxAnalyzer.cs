/*
 * Recognizes a browser profile database in two stages. First the file name must equal a
 * transformed text. Only then is the file opened as SQLite to confirm that it contains every table
 * in a two-name list. The profile name is the parent path of the containing directory.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Browser;
using System;
using System.Collections.Generic;

internal sealed class FirefoxAnalyzer : BrowserProfileFinder2
{
	internal const string DefaultDatabaseName = "mxbrowser_default.db";

	internal const string HistoryName = "history";

	internal const string BookmarkName = "bookmark";

	[NonSerialized]
	private string profileCache;

	protected override bool MatchesProfile(FileInfo fileToScan, DirectoryInfo dir, ITaskLogger options)
	{
		int num = 3;
		// The cheap name test runs first, so files whose names fail are never opened as databases.
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", num), fileToScan.Name))
		{
			return SqliteDatabase.FileContainsAllTables(fileToScan, new string[2]
			{
				ProfileHelper.TransformText("", num),
				ProfileHelper.TransformText("", num)
			}, options);
		}
		return false;
	}

	protected override string GetProfileName(FileInfo rootFile, DirectoryInfo directory)
	{
		return TypedProfileBase<BrowserProfile>.GetParentPath(directory);
	}

	public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume scanContext, DirectoryInfo folder, int depth)
	{
		return ProfileSearchBase.CreateProfileIterator(scanContext, folder, depth);
	}
}
