/*
 * Yields at most one TextMe profile per scanned file, and only when the file's name passes an
 * ending match and the database check finds a required table in it; a file failing either check
 * yields none.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Fennetor.IO;

internal sealed class TextMeProfileExtractor : MessengerSearcherAltBase
{
	private const string FileNameSuffix = "_textme.db";

	internal const string MessageTableName = "MESSAGE";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		if (!NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 0)))
		{
			yield break;
		}
		// Reached only after the name matched, so the table lookup is skipped for every file with
		// a non-matching name.
		if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 0), options))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile((IMessengerProfile)this, file, context, "", "", "", "");
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 3,
		Minor = 9,
		Build = 6,
		Version = 1
	};

	[SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.TextMe;
	}
}
