/*
 * Recognizes one messenger's profile file during a directory scan: LoadProfiles compares each
 * file's name with the text from ProfileHelper.TransformText and turns a match into one ImProfile.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class PlistProfileFinder : MessengerSearcherAltBase
{
	private const string PlistFileName = "com.catchApp.com.plist";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Catch;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		// Any other name ends the iterator empty, so each file yields zero or one profile.
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 14), file.Name))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, context, file.Name, "", "", "");
	}
}
