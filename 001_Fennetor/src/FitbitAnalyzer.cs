/*
 * Searches for the Fitbit database by its file name and reports each match as the Fitbit
 * application type.
 */
using System;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
internal sealed class FitbitAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string DatabaseFileName = "fitbit-db";

	/// <summary>
	/// Only the file name is given here. No SQLite file heuristic is attached, unlike the
	/// SQLite-based searches.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased("fitbit-db");

	/// <summary>
	/// A new version object is built on every read.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 2,
		Minor = 83,
		Revision = 0,
		Version = 1
	};

	public FitbitAnalyzer()
	{
	}

	protected override ApplicationType GetApplicationType() => ApplicationType.Fitbit;
}
