/*
 * Detects OK messenger profiles from candidate files passed to LoadProfiles. A file qualifies only
 * when its name equals the string that ProfileHelper.TransformText gives for key 3 and
 * SqliteDatabase.FileContainsAllTables accepts it against requiredTables, which the constructor
 * fills once. A match yields a single profile built from the file with empty extra fields.
 */
using System.Collections;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Core;
using Fennetor.IO;

internal sealed class AppDbProfileReader : MessengerSearcherAltBase
{
	private const string AppDatabaseName = "app.db";

	internal const string ContactIndexName = "secondaryIndex_OKMContactIndex";

	internal const string MessageChatIndexName = "secondaryIndex_OKMMessageChatIndex";

	private readonly string[] requiredTables;

	public override MessengerType GetMessengerType()
	{
		return MessengerType.OK;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// The && short-circuits, so the table check runs only for files whose name already
		// matches.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 3)) && SqliteDatabase.FileContainsAllTables(file, requiredTables, options))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	public AppDbProfileReader()
	{
		int key = 10;
		// Holds one table name derived with key 10, fixed for the instance's lifetime.
		requiredTables = new string[1] { ProfileHelper.TransformText("", key) };
	}
}
