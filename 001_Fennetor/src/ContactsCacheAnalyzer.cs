/*
 * Defines a registry-style profile analyzer for the Contacts kind. It finds candidates by matching
 * a list of three transformed file names, and it also adds a SQLite database heuristic.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class ContactsCacheAnalyzer : RegistryProfileAnalyzer
{
	private const string ConsolidatedDbName = "consolidated.db";

	private const string CacheEncryptedDbName = "cache_encryptedA.db";

	private const string LockCacheEncryptedDbName = "lockCache_encryptedA.db";

	internal const string TableInfoName = "TableInfo";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// The three candidate names all come from ProfileHelper.TransformText, and the
			// list-based heuristic is built from them.
			ProfileSearchHeuristic result = ProfileSearchHeuristic.CreateFilenameListBased(new string[3]
			{
				ProfileHelper.TransformText("", 0),
				ProfileHelper.TransformText("", 0),
				ProfileHelper.TransformText("", 0)
			});
			// Besides the file name match, a SQLite file heuristic built from another transformed
			// name is added to DbHeuristics.
			result.DbHeuristics.Add(new SQLiteFileHeuristic(ProfileHelper.TransformText("", 0)));
			return result;
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			// Reports version 10.15.0.0.
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 15,
				Build = 0,
				Version = 0
			};
		}
	}

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.Contacts;
	}
}
