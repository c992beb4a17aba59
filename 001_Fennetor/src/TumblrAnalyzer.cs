/*
 * Recognizes a Tumblr message store: LoadProfiles yields at most one profile per candidate file,
 * only when its name matches "Tumblr.sqlite" and the file holds a ZMESSAGE table, and builds that
 * profile from the file object with four empty strings.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TumblrAnalyzer : MessengerSearcherAltBase
{
	public TumblrAnalyzer()
	{
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 8,
				Minor = 3,
				Revision = 0,
				Version = 1
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Tumblr;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo inDir, FileInfo inFile, IList<string> range, int minPriority, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (NameMatcher.Matches("Tumblr.sqlite", inFile.Name))
		{
			// A file with the matching name but no ZMESSAGE table yields nothing.
			if (!SqliteDatabase.FileContainsTable(inFile, "ZMESSAGE", options))
			{
				yield break;
			}
			yield return ImProfileFactory.CreateFromFile(this, inFile, context, string.Empty, string.Empty, string.Empty, string.Empty);
		}
		yield break;
	}

	private const string FileName = "Tumblr.sqlite";

	internal const string MessageTableName = "ZMESSAGE";

	[NonSerialized]
	private string cachedPath;
}
