/*
 * Turns account plist files into application profiles. LoadProfiles checks the file name for a
 * prefix, then for a later marker, then checks for a plist signature, and finally cuts the account
 * text out from between the prefix and the marker. Each file yields at most one profile. It yields
 * none when its directory holds files matching the pattern that WrapPattern builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class AppAccountAnalyzer : TypedProfileBase<ApplicationProfile>
{
	internal const string AccountPrefix = "app.acct.";

	internal const string DetailSegment = ".detail.";

	internal const string BasicSegment = ".basic.";

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 7,
				Minor = 27,
				Revision = 0,
				Version = 0
			};
		}
	}

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// The same key feeds every TransformText call in this method, so the prefix test, the
		// start offset and the marker searches stay in step.
		int key = 4;
		string fileName = file.Name;
		if (!NameMatcher.StartsWith(fileName, ProfileHelper.TransformText("", key)))
		{
			yield break;
		}
		int start = ProfileHelper.TransformText("", key).Length;
		// The search begins after the prefix. When the marker is missing, end is negative and the
		// check below stops the method before Substring runs.
		int end = NameMatcher.IndexOf(fileName, ProfileHelper.TransformText("", key), start);
		if (end >= 0)
		{
			string pattern = WrapPattern(ProfileHelper.TransformText("", key));
			if (directory.GetFiles(pattern).Any())
			{
				yield break;
			}
		}
		else
		{
			end = NameMatcher.IndexOf(fileName, ProfileHelper.TransformText("", key), start);
		}
		if (end < 0 || !PlistSignatureDetector.IsPlistFile(file))
		{
			yield break;
		}
		string account = fileName.Substring(start, end - start);
		// For an account of "work-42", label is "work"; an account with no hyphen gets an empty
		// label.
		string[] parts = account.Split(new char[] { '-' });
		string label = parts.Length > 1 ? parts[0] : string.Empty;
		yield return new ApplicationProfile(ApplicationType.AppAccount, this, file.FullName, DisplayName, ((IKeyAbstraction)context).Id, account, label);
	}

	internal static string WrapPattern(string value)
	{
		int schar = 15;
		return ProfileHelper.TransformText("22e", schar) + value + ProfileHelper.TransformText("22e", schar);
	}
}
