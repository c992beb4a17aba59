/*
 * Recognizes one messenger's database file by an exact name match against
 * ProfileHelper.TransformText's result and yields one ImProfile for a match.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ZangiProfileFinder : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "zangidb.sqlite";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Zangi;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 6), file.Name))
		{
			yield break;
		}
		// Unlike the other two finders, this one labels the profile with DisplayName rather than
		// file.Name.
		yield return ImProfileFactory.CreateFromFile(this, file, context, DisplayName, "", "", "");
	}
}
