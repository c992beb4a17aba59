/*
 * Analyzer for the Zalo messenger type that yields at most one profile per scanned file. A file
 * qualifies only if it passes a name comparison and then a SQLite table check, both made before
 * the profile is built.
 */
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

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		string currentName = file.Name;
		// The file is skipped only when both comparisons fail, so a match on either one lets it
		// through.
		if (!NameMatcher.AreEqual(currentName, ProfileHelper.TransformText("", 14)) && !NameMatcher.AreEqual(currentName, ProfileHelper.TransformText("", 14)))
		{
			yield break;
		}
		// This runs only for files that passed the name test, and a file without the matching
		// table yields no profile.
		if (!SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("", 14), new string[] { ProfileHelper.TransformText("", 14) }, options))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, scanContext, "", "", "", "");
	}
}
