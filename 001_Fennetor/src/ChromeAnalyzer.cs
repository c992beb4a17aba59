using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class ChromeAnalyzer : BrowserProfileFinder2
{
	private const string DatabaseName = "mercury_database.db";

	[NonSerialized]
	private string profileCache;

	protected override bool MatchesProfile(FileInfo A_0, DirectoryInfo A_1, ITaskLogger A_2)
	{
		int num = 3;
		return NameMatcher.AreEqual(ProfileHelper.TransformText("", num), A_0.Name);
	}

	protected override string GetProfileName(FileInfo A_0, DirectoryInfo A_1)
	{
		return TypedProfileBase<BrowserProfile>.GetParentPath(A_1);
	}

	public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume A_0, DirectoryInfo A_1, int A_2)
	{
		return ProfileSearchBase.CreateProfileIterator(A_0, A_1, A_2);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 2,
				Build = 3,
				Version = 1
			};
		}
	}

	[SpecialName]
	public override BrowserType GetBrowserType()
	{
		return BrowserType.Mercury;
	}
}
