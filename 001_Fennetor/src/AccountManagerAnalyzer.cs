/*
 * Recognizes account-manager SQLite databases during a messenger search and yields at most one
 * profile per file. LoadProfiles first compares the file name with a transformed name. Only on a
 * match does it ask SqliteDatabase whether the file holds a table from tableNames. A profile is
 * built through ImProfileFactory only after both checks pass. The constructor fills tableNames,
 * which LoadProfiles then reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class AccountManagerAnalyzer : MessengerSearcherAltBase
{
	/// <summary>
	/// Set once in the constructor and passed whole as the candidate list to the table check.
	/// </summary>
	private readonly string[] tableNames;

	private const string AccountManagerName = "account_manager";

	internal const string AccountsFolderName = "accounts";

	internal const string UserIdKey = "user_id";

	internal const string TeamIdKey = "team_id";

	[NonSerialized]
	private string description;

	/// <summary>
	/// Lazy iterator: nothing runs until enumeration, and an empty sequence means the file was
	/// rejected.
	/// </summary>
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileMasks, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		int num = 16;
		if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", num)))
		{
			yield break;
		}
		// The database is opened only after the cheaper name check has passed.
		if (SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("", num), this.tableNames, options))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, null, null, null, null);
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 2,
				Minor = 37,
				Build = 0,
				Version = 1
			};
		}
	}

	[SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.AccountManager;
	}

	/// <summary>
	/// Builds the table names with a second argument of 13, unlike the 16 used in LoadProfiles.
	/// </summary>
	public AccountManagerAnalyzer()
	{
		int num = 13;
		this.tableNames = new string[]
		{
			ProfileHelper.TransformText("瑮攮璯汮塮眲ॎず", num),
			ProfileHelper.TransformText("慜㙮䵰", num)
		};
	}
}
