/*
 * Declares a to-do application analyzer whose profiles are found by a SQLite-aware filename
 * heuristic on DbFilename; TaskStoreName is declared with internal visibility.
 */
using System;
using EvidenceCenter.Base.Analyzers;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;


internal sealed class AnyDoAnalyzer : ProfileBase
{
	private const string DbFilename = "data";
	internal const string TaskStoreName = "anydo_tasks";
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// The same DbFilename serves both as the filename to search for and as the name given
			// to the SQLite file heuristic, whose second argument is null.
			return ProfileSearchHeuristic.CreateSqliteFilenameBased(DbFilename,
				new SQLiteFileHeuristic(DbFilename, null));
		}
	}

	public override AnalyzerVersion Version
	{
		get { return new AnalyzerVersion {Major = 4, Minor = 0, Revision = 11, Version = 1}; }
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.ToDo;
	}
}
