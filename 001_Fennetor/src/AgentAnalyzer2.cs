/*
 * Analyzer for the Viber messenger type that turns each scanned file into at most one profile,
 * using the file name as the only test before the profile is built from the file and volume.
 */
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

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		// A name mismatch ends the sequence with no profile, so the caller gets an empty result
		// for that file.
		if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 9)))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, scanContext, "", "", "", "");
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
