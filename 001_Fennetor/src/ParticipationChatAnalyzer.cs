/*
 * Recognizes a messenger database file and yields a profile for it only when three checks pass in
 * order: the file name ends with a transformed suffix, the name without its extension is only
 * digits, and the file holds both transformed table names. Any failed check ends the sequence, so
 * each source file gives zero or one profile, reported as the vk messenger type.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ParticipationChatAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseExtension = ".db";

	internal const string MessagesTableName = "messages";

	internal const string ParticipationsTableName = "participations";

	[NonSerialized]
	private string matchedName;

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 1,
				Minor = 4,
				Revision = 0,
				Version = 0
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.vk;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo rootDirectory, FileInfo sourceFile, IList<string> searchPaths, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		string fileName = sourceFile.Name;
		if (!NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 4)))
		{
			yield break;
		}
		// Enumerable.All is true for an empty sequence, so a name with nothing before its
		// extension passes this check.
		if (!Path.GetFileNameWithoutExtension(fileName).All(char.IsDigit))
		{
			yield break;
		}
		if (SqliteDatabase.FileContainsAllTables(sourceFile, new string[]
		{
			ProfileHelper.TransformText("", 4),
			ProfileHelper.TransformText("", 4)
		}, options))
		{
			yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, "", "", "", "");
		}
	}
}
