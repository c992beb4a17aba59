using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TalkAnalyzer
	: MessengerSearcherAltBase
{
	private const string TalkDatabaseName = "talk.sqlite";

	private const string LineDatabaseName = "line.sqlite";

	private const string SortableNameColumn = "ZSORTABLENAME";

	internal const string UserColumn = "ZUSER";

	[NonSerialized]
	private string currentFileName;

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 7,
				Minor = 3,
				Build = 0,
				Version = 0
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.ZALO;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume A_0, DirectoryInfo A_1, FileInfo A_2, IList<string> A_3, int A_4, IList<IProfile> A_5, ITaskLogger A_6)
	{
		string currentName = A_2.Name;
		if (!NameMatcher.AreEqual(currentName, ProfileHelper.TransformText("", 14)) && !NameMatcher.AreEqual(currentName, ProfileHelper.TransformText("", 14)))
		{
			yield break;
		}
		if (!SqliteDatabase.FileContainsTableMatching(A_2, ProfileHelper.TransformText("", 14), new string[] { ProfileHelper.TransformText("", 14) }, A_6))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, A_2, A_0, "", "", "", "");
	}
}
