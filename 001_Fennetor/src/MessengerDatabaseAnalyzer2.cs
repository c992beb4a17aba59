/*
 * Recognizes SQLite database files during a messenger scan and yields at most one profile per
 * file, reported as BBM. The cheap name-suffix check runs before the table check, so only files
 * with a matching name are opened as databases.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerDatabaseAnalyzer2 : MessengerSearcherAltBase
{
	private const string DatabaseExtension = ".db";

	private const string MessagesTable = "messages";

	private const string ChatHistoryTable = "chathistory";

	private const string CallHistoryTable = "callhistory";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.BBM;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> warnings, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (!NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 5)))
		{
			yield break;
		}
		if (!HasRequiredTables(file, options))
		{
			yield break;
		}
		// Path.GetFileNameWithoutExtension drops only the last extension, so a file named alice.db
		// yields the account name alice.
		string accountName = Path.GetFileNameWithoutExtension(file.FullName);
		yield return ImProfileFactory.CreateFromFile(this, file, context, accountName, "", "", "");
	}

	private static bool HasRequiredTables(FileInfo file, ITaskLogger options)
	{
		return SqliteDatabase.FileContainsAllTables(file, new string[]
		{
			ProfileHelper.TransformText("", 5),
			ProfileHelper.TransformText("", 5),
			ProfileHelper.TransformText("", 5)
		}, options);
	}
}
