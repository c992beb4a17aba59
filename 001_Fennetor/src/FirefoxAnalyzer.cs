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

	protected override bool MatchesProfile(FileInfo A_0, DirectoryInfo A_1, ITaskLogger A_2)
	{
		int num = 3;
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", num), A_0.Name))
		{
			return SqliteDatabase.FileContainsAllTables(A_0, new string[2]
			{
				ProfileHelper.TransformText("", num),
				ProfileHelper.TransformText("", num)
			}, A_2);
		}
		return false;
	}

	protected override string GetProfileName(FileInfo A_0, DirectoryInfo A_1)
	{
		return TypedProfileBase<BrowserProfile>.GetParentPath(A_1);
	}

	public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume A_0, DirectoryInfo A_1, int A_2)
	{
		return ProfileSearchBase.CreateProfileIterator(A_0, A_1, A_2);
	}
}
