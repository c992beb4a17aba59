/*
 * Reports the EBuddy messenger type and builds a profile from the given file only when its name
 * matches the name that ProfileHelper.TransformText returns.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ImProfileCollector : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.EBuddy;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// Because this is an iterator, the check runs only when the result is enumerated, and a
		// file that does not match yields an empty sequence.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 19)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	private const string ProfileName = "ebuddy_im";
}
