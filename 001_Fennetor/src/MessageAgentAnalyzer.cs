/*
 * Recognizes MessageAgent messenger databases while files are scanned, and reports its messenger
 * kind and version 3.4.1. LoadProfiles yields at most one profile per file, built from that file
 * alone.
 */
using System;
using System.Collections.Generic;
using Fennetor.A;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessageAgentAnalyzer : MessengerSearcherAltBase
{
	internal const string MessageKind = "MESSAGE";

	internal const string AgentDaoName = "agent-dao";

	[NonSerialized]
	private string cachedName;

	public override MessengerType GetMessengerType()
	{
		return MessengerType.MessageAgent;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 4,
				Version = 1
			};
		}
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// The cheap case-insensitive name test runs first, so && opens the file as SQLite only
		// when the name is MESSAGE; as this is an iterator, nothing runs until the result is
		// enumerated.
		if (file.Name.Equals("MESSAGE", StringComparison.InvariantCultureIgnoreCase) && SqliteDatabase.FileContainsTable(file, "agent-dao", options))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
