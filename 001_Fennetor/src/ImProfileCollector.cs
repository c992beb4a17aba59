using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ImProfileCollector : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.EBuddy;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(ScanContext context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ScanOptions2 options)
	{
		if (NameMatcher.m(file.Name, ProfileHelper.TransformText("", 19)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	private const string ProfileName = "ebuddy_im";
}
