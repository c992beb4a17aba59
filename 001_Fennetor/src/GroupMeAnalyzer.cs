/*
 * Supplies a messenger analyzer that reports a fixed version and messenger type. Its LoadProfiles
 * iterator yields at most one profile for each file it is given, and only when the file name
 * matches the text returned by ProfileHelper.TransformText with argument 14.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.Helpers;

[Serializable]
internal sealed class GroupMeAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "GroupMe.sqlite";

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 5,
				Minor = 47,
				Build = 0,
				Version = 2
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.GroupMe;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		// Both the name test and the profile's second string use the same transformed text; the
		// profile also records the file's full path and the volume.
		if (NameMatcher.AreEqual(((System.IO.FileSystemInfo)file).Name, ProfileHelper.TransformText("", 14)))
		{
			yield return ImProfileFactory.CreateFromStrings(this, ((System.IO.FileSystemInfo)file).FullName, ProfileHelper.TransformText("", 14), context);
		}
	}

	public GroupMeAnalyzer()
	{
	}
}
