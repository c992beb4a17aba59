/*
 * Recognizes a browser profile by file name alone and reports it as the Mercury browser type. The
 * profile name is the parent path of the directory that holds the matched file. Folder enumeration
 * is handed unchanged to the shared ProfileSearchBase iterator.
 */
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

	protected override bool MatchesProfile(FileInfo fileToScan, DirectoryInfo dir, ITaskLogger options)
	{
		int num = 3;
		// Only the file name is compared, so neither the directory nor the file contents affect
		// the match.
		return NameMatcher.AreEqual(ProfileHelper.TransformText("", num), fileToScan.Name);
	}

	protected override string GetProfileName(FileInfo rootFile, DirectoryInfo directory)
	{
		return TypedProfileBase<BrowserProfile>.GetParentPath(directory);
	}

	public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume scanContext, DirectoryInfo folder, int depth)
	{
		return ProfileSearchBase.CreateProfileIterator(scanContext, folder, depth);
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
