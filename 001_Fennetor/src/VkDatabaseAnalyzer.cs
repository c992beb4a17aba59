/*
 * Checks a file found during a directory scan and, if it passes, turns it into a single messenger
 * profile. ShouldProcessFile is the gate: a file-name match, then a table check inside the SQLite
 * file, then a test on the parent directory. LoadProfiles also skips the file when the directory
 * reports matching names, so each call yields at most one profile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class VkDatabaseAnalyzer : MessengerSearcherAltBase
{
	internal const string DatabaseFileName = "vk.db";

	internal const string MessagesTableName = "messages";

	internal const string UsersTableName = "users";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!VkDatabaseAnalyzer.ShouldProcessFile(file, directory, options))
		{
			yield break;
		}
		// If the directory returns any name for this second derived value, the file yields nothing
		// even though it passed the gate.
		if (directory.GetFileNames(ProfileHelper.TransformText("ZZ\u0014", 9)).Any<string>())
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
	}

	internal static bool ShouldProcessFile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		// The checks run left to right and stop at the first false one, so the SQLite table probe
		// opens only files whose name matched.
		return NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText(">%-.>", 8)) && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("f p~", 8), options) && !VkCoffeeAnalyzer.GetParentPath(directory);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 5,
				Minor = 23,
				Build = 1,
				Version = 1
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Vkontakte;
	}

	public VkDatabaseAnalyzer()
	{
	}
}
