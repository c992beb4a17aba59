/*
 * When the activity file handed to LoadProfiles is named "dynamite.db", one profile is built from
 * it, with the profile folder's name and three empty strings as extra arguments. Any other name
 * yields nothing.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class DynamiteAnalyzer : MessengerSearcherAltBase
{
	private const string CorePackage = "dynamite.db";

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 2021,
		Minor = 10,
		Revision = 3,
		Build = 404390235,
		Version = 0
	};

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume profileAnalyzer, DirectoryInfo profileFolder, FileInfo activityFile, IList<string> targetPersonIdNames, int maxProfilesInCase, IList<IProfile> otherUserProfiles, ITaskLogger options)
	{
		if (NameMatcher.Compare(activityFile.Name, "dynamite.db"))
		{
			// Unlike the Grindr and Growlr analyzers, this passes the folder name rather than an
			// empty string as the fourth argument.
			yield return ImProfileFactory.CreateFromFile(this, activityFile, profileAnalyzer, profileFolder.Name, "", "", "");
		}
		yield break;
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.DUST;
	}
}
