/*
 * Registers a profile analyzer for the Conduit application type. It finds candidates by the name
 * of the SQLite database file that DatabaseFileName also holds.
 */
using System;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Base;

internal sealed class ConduitAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string DatabaseFileName = "_ConduitMultiUserDB.sql";

	public const string CurrentUserName = "CurrentUser";

	/// <summary>
	/// The file name is a literal here, not DatabaseFileName, so editing the constant alone leaves
	/// the search unchanged. Each read of this property builds a new heuristic.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased("_ConduitMultiUserDB.sql", new SQLiteFileHeuristic(new string[]
		{
			"_ConduitMultiUserDB.sql"
		}));

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 10,
		Minor = 33,
		Revision = 0,
		Version = 0
	};

	public ConduitAnalyzer()
	{
	}

	protected override ApplicationType GetApplicationType() => ApplicationType.Conduit;
}
