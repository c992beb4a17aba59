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

	protected override bool MatchesProfile(FileInfo A_0, DirectoryInfo A_1, ITaskLogger A_2)
	{
		int num = 16;
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", num), A_0.Name))
		{
			return false;
		}
		return NameMatcher.AreEqual(ProfileHelper.TransformText("", num), A_1.Name);
	}

	protected override string GetProfileName(FileInfo A_0, DirectoryInfo A_1)
	{
		return TypedProfileBase<BrowserProfile>.GetFilePath(A_0);
	}

	public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume A_0, DirectoryInfo A_1, int A_2)
	{
		return ProfileSearchBase.CreateProfileIterator(A_0, A_1, A_2);
	}

	[SpecialName]
	public override BrowserType GetBrowserType()
	{
		return BrowserType.OperaMobile;
	}
}
