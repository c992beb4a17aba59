/*
 * Supplies a messenger analyzer whose LoadProfiles iterator yields at most one profile for each
 * file it is given. It does so only when the file name matches the text from
 * ProfileHelper.TransformText with argument 7, and the file, read as a SQLite database, holds a
 * table with that same name.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.Helpers;
using OpenMcdf;

[Serializable]
internal sealed class ZChatAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "db.sqlite";

	internal const string MessageTableName = "ZCHATMESSAGE";

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 1,
				Revision = 0,
				Version = 2
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Signal;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		// Because && short-circuits, the file is opened to look for the table only when its name
		// already matches.
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 7), ((System.IO.FileSystemInfo)file).Name) && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 7), options))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	public ZChatAnalyzer()
	{
	}
}
