/*
 * Declares a phone analyzer that accepts SQLite files by both name and contents: a file matching
 * AccountsDbName qualifies only if it contains the calls table, while one matching DbName
 * qualifies with either calls or calls_tb.
 */
#region

using System.Collections.Generic;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

#endregion

internal sealed class CallLogAnalyzer : ApplicationAnalyzerBase
{
	private const string AccountsDbName = "contacts2.db";
	private const string DbName = "calllog.db";
	internal const string CallsTable = "calls";
	internal const string CallsTbTable = "calls_tb";

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume accessor, DirectoryInfo root,
		FileInfo fi, IList<string> pathComponents, int pathComponentsUsed, IList<IProfile> dependencies,
		ITaskLogger log)
	{
		string name = fi.Name;
		// The AccountsDbName check runs first, so a name matching both constants is judged by this
		// branch alone; each file yields at most one profile.
		if (NameMatcher.Matches(name, AccountsDbName))
		{
			if (SqliteDatabase.FileContainsTable(fi, CallsTable, log))
				yield return CreateProfile(accessor, fi);
		}
		else if (NameMatcher.Matches(name, DbName))
		{
			if (SqliteDatabase.FileContainsTable(fi, CallsTable, log))
				yield return CreateProfile(accessor, fi);
			else if (SqliteDatabase.FileContainsTable(fi, CallsTbTable, log))
				yield return CreateProfile(accessor, fi);
		}
	}

	protected override ApplicationType GetApplicationKind()
	{
		return ApplicationType.Phone;
	}
}
