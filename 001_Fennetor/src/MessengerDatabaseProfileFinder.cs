/*
 * Yields one messenger profile for a file only when its name matches tc.db and the file holds a
 * messages table.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerDatabaseProfileFinder : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "tc.db";

	public const string MessagesFolder = "messages";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> masks, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(file.Name, "tc.db"))
		{
			yield break;
		}
		// Runs after the name check, so no other file is ever probed as a SQLite database.
		if (!SqliteDatabase.FileContainsTable(file, "messages", options))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
	}

	public override MessengerType GetMessengerType()
	{
		return (MessengerType)155;
	}
}
