/*
 * Recognizes a profile directory by its name and the files it holds, and yields one directory-type
 * profile whose path and display name are both the directory's full path. The expected name and
 * each file pattern come from ProfileHelper.TransformText with key 13.
 */
using EvidenceCenter.DataModel.Cloud.Interface;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class OneDriveProfile : CloudProfileBase
{
	private const string OneDriveFolderName = "OneDrive";

	private const string SkyDriveFolderName = "SkyDrive";

	private const string SettingsFolderName = "Settings";

	private const string PersonalFolderName = "Personal";

	private const string ClientPolicyFileName = "ClientPolicy.ini";

	private const string GlobalIniFileName = "global.ini";

	internal const string DatExtension = ".dat";

	internal const string DatFilePattern = "*.dat";

	[NonSerialized]
	private string tag;

	protected override IEnumerable<CloudFileProfile> EnumerateProfiles2(IVolume searcher, DirectoryInfo directory, IList<string> facts, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		// Because this is an iterator, the caller gets an empty sequence unless every check in
		// IsProfileDirectory passes.
		if (IsProfileDirectory(directory))
		{
			yield return new CloudFileProfile(CloudFileType.Directory, this, directory.FullName, directory.FullName);
		}
	}

	private static bool IsProfileDirectory(DirectoryInfo directory)
	{
		int key = 13;
		// The name comparison runs first, and && stops at the first failed check, so file lookups
		// happen only for directories whose name matches.
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", key), directory.Name) && directory.GetFileNames(ProfileHelper.TransformText("", key)).Any() && directory.GetFileNames(ProfileHelper.TransformText("", key)).Any())
		{
			return directory.GetFileNames(ProfileHelper.TransformText("", key)).Any();
		}
		return false;
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 19,
		Minor = 152,
		Build = 927,
		Version = 12
	};
}
