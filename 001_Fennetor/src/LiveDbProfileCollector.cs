using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class LiveDbProfileCollector : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.EBuddyLive;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(ScanContext context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ScanOptions2 options)
	{
		if (NameMatcher.m(file.Name, ProfileHelper.TransformText("", 7)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	private const string DatabaseFileName = "ebuddy_live.db";
}
