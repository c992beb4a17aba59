/*
 * Yields a single profile from an activity file named exactly "growlr.db" and nothing otherwise.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class GrowlrAnalyzer : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.Growlr;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume profileAnalyzer, DirectoryInfo profileFolder, FileInfo activityFile, IList<string> targetPersonIdNames, int maxProfilesInCase, IList<IProfile> otherUserProfiles, ITaskLogger options)
	{
		// Unlike the Grindr analyzer, there is no prefixed-name variant.
		if (NameMatcher.Compare(activityFile.Name, "growlr.db"))
		{
			yield return ImProfileFactory.CreateFromFile(this, activityFile, profileAnalyzer, "", "", "", "");
		}
		yield break;
	}

	/// <summary>
	/// LoadProfiles uses its own literal, so changing this alone doesn't change matching.
	/// </summary>
	private const string CorePackage = "growlr.db";
}
