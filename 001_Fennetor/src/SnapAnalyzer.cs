/*
 * Recognizes a Snapchat SQLite database and yields at most one profile for it. LoadProfiles
 * applies three checks in order, cheapest first. The file name must match a transformed name. The
 * file's directory must hold no file matching a second transformed pattern. The database must
 * contain a named table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SnapAnalyzer : MessengerSearcherAltBase
{
	internal const string SnapFolderName = "Snap";

	[NonSerialized]
	private string description;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileMasks, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		int num = 16;
		if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", num)))
		{
			yield break;
		}
		// Any matching sibling file in the same directory rejects this file, so the two never both
		// produce a profile here.
		if (Enumerable.Any<FileInfo>(directory.GetFiles(ProfileHelper.TransformText("", num))))
		{
			yield break;
		}
		if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", num), options))
		{
			yield break;
		}
		// Reached only when all three checks have passed.
		yield return ImProfileFactory.CreateFromFile(this, file, context, null, null, null, null);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 62,
				Build = 0,
				Version = 0
			};
		}
	}

	[SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.Snapchat;
	}

	public SnapAnalyzer()
	{
	}

	private const string MainDatabaseName = "main.db";

	private const string ArroyoDatabaseName = "arroyo.db";
}
