/*
 * Recognizes one messenger's profile files during a directory scan: a file name must pass a prefix
 * test and a suffix test, each against text from ProfileHelper.TransformText, before one ImProfile
 * is built from the file.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class YahooProfileFinder : MessengerSearcherAltBase
{
	private const string ProfilePrefix = "yahoo-";

	private const string DatabaseExtension = ".db";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Yahoo;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		if (!NameMatcher.StartsWith(file.Name, ProfileHelper.TransformText("", 9)))
		{
			yield break;
		}
		// Both tests must pass. Failing either one yields nothing for this file, so each file
		// gives at most one profile.
		if (!NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 9)))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, context, file.Name, "", "", "");
	}
}
