/*
 * Recognizes a Viber message store: for each candidate file handed to LoadProfiles, a match of its
 * name against "Contacts.data" and a check for the ZVIBERMESSAGE table decide whether one profile
 * is yielded, built from the file's full path and name.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ContactsAnalyzer : MessengerSearcherAltBase
{
	public ContactsAnalyzer()
	{
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 14,
				Minor = 1,
				Build = 1,
				Version = 0
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Viber;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo inDir, FileInfo inFile, IList<string> range, int minPriority, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		string name = inFile.Name;
		if (NameMatcher.Matches("Contacts.data", name))
		{
			// The name test and the table test must both pass; a file that fails either gives an
			// empty sequence rather than null, so callers can always enumerate the result.
			if (!SqliteDatabase.FileContainsTable(inFile, "ZVIBERMESSAGE", options))
			{
				yield break;
			}
			yield return ImProfileFactory.CreateFromStrings(this, inFile.FullName, name, context);
		}
		yield break;
	}

	private const string FileName = "Contacts.data";

	internal const string ViberMessageTableName = "ZVIBERMESSAGE";

	[NonSerialized]
	private string cachedPath;
}
