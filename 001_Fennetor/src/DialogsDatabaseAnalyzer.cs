/*
 * Detects a messenger database by file name and turns each matching file into a single profile
 * tagged with this analyzer's messenger type.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;

internal sealed class DialogsDatabaseAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "dialogs.db";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.DialogsMessenger;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// Because this is an iterator, the check runs only when the result is enumerated, and a
		// non-matching name yields nothing, so each file gives zero or one profile.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 5)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
