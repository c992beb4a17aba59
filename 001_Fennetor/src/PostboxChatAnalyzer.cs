/*
 * Yields at most one profile per source file, reported as the telegram messenger type, through two
 * alternative checks. A file whose name matches a transformed value is accepted only if it holds a
 * given table. Otherwise the file, its directory and that directory's parent must all match
 * transformed names, and no table check is made on that path.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

internal sealed class PostboxChatAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "tgdata.db";

	internal const string MessagesTableName = "messages_v29";

	internal const string SqliteFolderName = "db_sqlite";

	private const string DatabaseFolderName = "db";

	private const string PostboxFolderName = "postbox";

	[NonSerialized]
	private string matchedName;

	public PostboxChatAnalyzer()
	{
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo rootDirectory, FileInfo sourceFile, IList<string> searchPaths, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 17), sourceFile.Name))
		{
			if (SqliteDatabase.FileContainsTable(sourceFile, ProfileHelper.TransformText("", 17), options))
			{
				yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, "", "", "", "");
			}
			// Stopping here means a file matched by name never reaches the directory-based check,
			// even when its table is missing.
			yield break;
		}
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 17), sourceFile.Name) || !NameMatcher.AreEqual(ProfileHelper.TransformText("", 17), rootDirectory.Name))
		{
			yield break;
		}
		using (DirectoryInfo parent = rootDirectory.Parent)
		{
			// A directory with no parent, such as a volume root, yields nothing.
			if (parent != null && NameMatcher.AreEqual(ProfileHelper.TransformText("", 17), parent.Name))
			{
				yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, "", "", "", "");
			}
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.telegram;
	}
}
