/*
 * Recognizes one messenger profile per source file. LoadProfiles yields nothing unless the file
 * name matches, ignoring case, the text from ProfileHelper.TransformText and a db.sqlite file
 * exists in the root directory. Otherwise it yields one profile built by ImProfileFactory and
 * reports Telegram as its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class BinlogProfileCache : MessengerSearcherAltBase
{
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo rootDirectory, FileInfo sourceFile, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!string.Equals(ProfileHelper.TransformText("", 13), sourceFile.Name, StringComparison.OrdinalIgnoreCase))
		{
			yield break;
		}
		// Only the first db.sqlite match is checked; if it is missing, a message is logged and the
		// sequence ends without a profile.
		using (FileInfo fileInfo = rootDirectory.GetFiles("db.sqlite").FirstOrDefault<FileInfo>())
		{
			if (fileInfo == null || !fileInfo.Exists)
			{
				((IBasicLogger)options).LogMessage("Cannot find file with a profile's info in " + rootDirectory.FullName + "!", new object[0]);
				yield break;
			}
		}
		// The profile is built from the source file itself, not from the database file.
		yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, "", "", "", "");
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Telegram;
	}

	public BinlogProfileCache()
	{
	}

	private const string DatabaseFileName = "db.sqlite";

	internal const string BinlogFileName = "td.binlog";
}
