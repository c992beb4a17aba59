/*
 * Yields a profile for a file only when it is named logs.db and SqliteDatabase finds the checked
 * table in it; the application type reported is Ozon.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class LogsAnalyzer : ApplicationAnalyzerBase
{
	private const string DatabaseFileName = "logs.db";

	internal const string LogsTableName = "logs";

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume scope, DirectoryInfo directory, FileInfo file, IList<string> names, int count, IList<IProfile> profiles, ITaskLogger filterOptions)
	{
		// Because this is an iterator, neither check runs until the result is enumerated, and the
		// cheap name test comes before the file read.
		if (!NameMatcher.AreEqual(file.Name, "logs.db"))
		{
			yield break;
		}
		if (!SqliteDatabase.FileContainsTable(file, "LogStore=", filterOptions))
		{
			yield break;
		}
		yield return this.CreateProfile(scope, file);
	}

	[SpecialName]
	protected override ApplicationType GetApplicationKind()
	{
		return ApplicationType.Ozon;
	}
}
