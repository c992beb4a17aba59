/*
 * Yields a profile for a Touch messenger database: LoadProfiles yields exactly one profile when
 * the given file's name matches touch.db under NameMatcher, and an empty sequence otherwise.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TouchDbAnalyzer : MessengerSearcherAltBase
{
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo parentDir, FileInfo file, IList<string> parentStructure, int currentDepth, IList<IProfile> alreadyFoundProfiles, ITaskLogger analyzer)
	{
		// Only the file name is checked; directory, depth and already found profiles are ignored,
		// so each matching file yields its own profile.
		if (NameMatcher.AreEqual(file.Name, "touch.db"))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
		yield break;
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Touch;
	}

	private const string DatabaseFileName = "touch.db";
}
