/*
 * Finds Qip message profiles: LoadProfiles yields a single profile built from the enclosing
 * directory when the given file's name matches the expected name, and yields nothing otherwise.
 */
using Fennetor.IO;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class QdbMessageSource : MessengerSearcherAltBase
{
	internal const string DatabaseFileName = "messages.qdb";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Qip;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (!IsProfileFile(file))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
	}

	private static bool IsProfileFile(FileInfo file)
	{
		// A null file counts as no match, so no profile is yielded and the name is never read.
		if (file == null)
		{
			return false;
		}
		return NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 14));
	}
}
