/*
 * Builds at most one dating-network profile from a matching file by finding an account name in a
 * nearby directory tree. LoadProfiles checks the file name, then GetAccountName walks three
 * directory levels down through GetParentPath. It takes the text before the first separator in the
 * first matching file's name. If any step finds nothing, no profile is yielded.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class PlistProfileAnalyzer : TypedProfileBase<ApplicationProfile>
{
	private static string GetAccountName(DirectoryInfo directory)
	{
		string result = null;
		// The returned directory is the third level down and is disposed here. The two
		// intermediate levels are disposed inside GetParentPath.
		using (DirectoryInfo directoryInfo = PlistProfileAnalyzer.GetParentPath(directory))
		{
			if (directoryInfo != null)
			{
				using (FileInfo fileInfo = directoryInfo.GetFiles(PlistProfileAnalyzer.FilePattern).FirstOrDefault<FileInfo>())
				{
					string name = (fileInfo != null) ? fileInfo.Name : string.Empty;
					// For a name such as "abc~rest" the index is 3 and the account is "abc". With
					// no separator, or no file found (empty name), the result stays null.
					int num = name.IndexOf('~');
					if (num >= 0)
					{
						result = name.Substring(0, num);
					}
				}
			}
		}
		return result;
	}

	internal static DirectoryInfo GetParentPath(DirectoryInfo directory)
	{
		DirectoryInfo result;
		// Each level takes only the first subdirectory matching the pattern, and returns null as
		// soon as one level is missing.
		using (DirectoryInfo directoryInfo = directory.GetDirectories(ProfileHelper.TransformText("", 12)).FirstOrDefault<DirectoryInfo>())
		{
			using (DirectoryInfo directoryInfo2 = (directoryInfo != null) ? directoryInfo.GetDirectories(ProfileHelper.TransformText("", 12)).FirstOrDefault<DirectoryInfo>() : null)
			{
				result = ((directoryInfo2 != null) ? directoryInfo2.GetDirectories(ProfileHelper.TransformText("", 12)).FirstOrDefault<DirectoryInfo>() : null);
			}
		}
		return result;
	}

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 0)))
		{
			yield break;
		}
		string accountName = PlistProfileAnalyzer.GetAccountName(directory);
		// Both null and empty account names end the sequence without a profile.
		if (string.IsNullOrEmpty(accountName))
		{
			yield break;
		}
		yield return new ApplicationProfile(ApplicationType.DatingNetwork, this, file.FullName, accountName);
	}

	private const string EncryptionServiceFileName = "ClientEncryptionService.plist";
	private const string StoryDataName = "storyData";
	private const char AccountSeparator = '~';
	/// <summary>
	/// The pattern embeds the account separator so that matching files carry the account name
	/// before it.
	/// </summary>
	private static readonly string FilePattern = string.Format(ProfileHelper.TransformText("", 19), new object[]
	{
		ProfileHelper.TransformText("", 19),
		AccountSeparator,
		ProfileHelper.TransformText("", 19),
		ProfileHelper.TransformText("", 19)
	});
}
