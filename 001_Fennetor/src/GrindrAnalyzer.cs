/*
 * Yields one profile for a file named exactly "grindr.db" or named with a "grindr_" prefix and
 * ".db" suffix. Any other name yields nothing.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class GrindrAnalyzer : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.GrindrMessenger;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume profileAnalyzer, DirectoryInfo profileFolder, FileInfo activityFile, IList<string> targetPersonIdNames, int maxProfilesInCase, IList<IProfile> otherUserProfiles, ITaskLogger options)
	{
		if (NameMatcher.Compare(activityFile.Name, "grindr.db"))
		{
			yield return ImProfileFactory.CreateFromFile(this, activityFile, profileAnalyzer, "", "", "", "");
		}
		else if (NameMatcher.StartsWith(activityFile.Name, "grindr_") && NameMatcher.EndsWith(activityFile.Name, ".db"))
		{
			yield return ImProfileFactory.CreateFromFile(this, activityFile, profileAnalyzer, "", "", "", "");
		}
		yield break;
	}

	/// <summary>
	/// LoadProfiles spells these values inline, so editing these constants alone leaves matching
	/// unchanged.
	/// </summary>
	internal const string GrindrDbFileName = "grindr.db";

	internal const string DbExtension = ".db";

	internal const string FilePrefix = "grindr_";
}
