using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class AgentAnalyzer2
	: MessengerSearcherAltBase
{
	private const string AgentDatabaseName = "Agent.sqlite";

	[NonSerialized]
	private string currentFileName;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume A_0, DirectoryInfo A_1, FileInfo A_2, IList<string> A_3, int A_4, IList<IProfile> A_5, ITaskLogger A_6)
	{
		if (!NameMatcher.AreEqual(A_2.Name, ProfileHelper.TransformText("", 9)))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, A_2, A_0, "", "", "", "");
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 6,
				Minor = 13,
				Revision = 0,
				Version = 1
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.VIBER;
	}
}
