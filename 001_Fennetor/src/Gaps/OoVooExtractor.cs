using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary>
/// The ooVoo app on the iPhone: its Core Data store, named after the app as the iPhone
/// messengers' stores are (HeyTell.sqlite, TextMe2.sqlite).
/// </summary>
internal sealed class OoVooExtractor : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "ooVoo.sqlite";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.IPhoneooVoo;
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 1,
		Minor = 0,
		Revision = 0,
		Version = 1
	};

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(file.Name, DatabaseFileName))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
