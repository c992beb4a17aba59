/*
 * Finds ICQ message profiles: LoadProfiles yields one profile built from a file whose name matches
 * the expected name, together with its directory, and yields nothing for any other file.
 */
using Fennetor.IO;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MdbMessageSource : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.ICQ;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (!IsProfileFile(file))
		{
			yield break;
		}
		// The directory name is the only non-empty text passed on, and the last three string
		// arguments stay empty.
		yield return ImProfileFactory.CreateFromFile(this, file, context, directory.Name, "", "", "");
	}

	private static bool IsProfileFile(FileInfo file)
	{
		return NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 3));
	}

	private const string MessengerName = "ICQ";

	private const string DatabaseFileName = "Messages.mdb";
}
