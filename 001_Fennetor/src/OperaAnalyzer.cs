/*
 * Matches a profile only when both the scanned file's name and its directory's name equal
 * transformed texts. The profile is named after the matched file's own path rather than its
 * directory. Matches are reported as the OperaMobile browser type, and folder enumeration goes to
 * the shared ProfileSearchBase iterator.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Browser;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class OperaAnalyzer : BrowserProfileFinder2
{
	private const string OperaFolderName = "app_opera";

	private const string HistoryFileName = "History";

	[System.NonSerialized]
	private string profileCache;

	protected override bool MatchesProfile(FileInfo fileToScan, DirectoryInfo dir, ITaskLogger options)
	{
		int num = 16;
		// The directory name is compared only after the file name passes.
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", num), fileToScan.Name))
		{
			return false;
		}
		return NameMatcher.AreEqual(ProfileHelper.TransformText("", num), dir.Name);
	}

	protected override string GetProfileName(FileInfo rootFile, DirectoryInfo directory)
	{
		return TypedProfileBase<BrowserProfile>.GetFilePath(rootFile);
	}

	public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume scanContext, DirectoryInfo folder, int depth)
	{
		return ProfileSearchBase.CreateProfileIterator(scanContext, folder, depth);
	}

	[SpecialName]
	public override BrowserType GetBrowserType()
	{
		return BrowserType.OperaMobile;
	}
}
