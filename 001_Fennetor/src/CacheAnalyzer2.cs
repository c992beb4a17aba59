/*
 * Finds candidate messenger databases during a file walk. LoadProfiles yields one profile for a
 * file only when its name matches a transformed target name and the SQLite file holds every table
 * in tableNames. GetMessengerType reports which messenger those profiles belong to.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class CacheAnalyzer2 : MessengerSearcherAltBase
{
	internal const string ContactsName = "contacts";

	internal const string MessagesName = "messages";

	private const string DatabaseFileName = "cache.db";

	/// <summary>
	/// Table names are kept in transformed form and resolved through ProfileHelper.TransformText
	/// each time an instance is created.
	/// </summary>
	private readonly string[] tableNames = new string[2]
	{
		ProfileHelper.TransformText("eqdjgot", 1),
		ProfileHelper.TransformText("cwoffq", 1)
	};

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int level, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// The name test comes first, so the table check runs only on files whose name already
		// matches.
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 13), file.Name) && SqliteDatabase.FileContainsAllTables(file, tableNames, options))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Kakaotalk;
	}
}
