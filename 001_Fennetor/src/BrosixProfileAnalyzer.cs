/*
 * Yields one Brosix profile, built by ImProfileFactory from the offered file, when that file's
 * name matches brosix.sqlite; every other file yields nothing.
 */
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class BrosixProfileAnalyzer : MessengerSearcherAltBase
{
	private const string BrosixDbFileName = "brosix.sqlite";

	public sealed override MessengerType GetMessengerType()
	{
		return MessengerType.Brosix;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		FileInfo profileFile = file;
		// Only the file name is checked; the directory, depth, names and existing profiles are
		// ignored.
		if (NameMatcher.AreEqual("brosix.sqlite", profileFile.Name))
		{
			yield return ImProfileFactory.CreateFromFile(this, profileFile, context, "", "", "", "");
		}
	}
}
