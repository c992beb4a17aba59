/*
 * Declares a SQLite search for a file named herrevad and labels matches as the Platformo
 * application type, with an empty profile name.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class HerrevadAnalyzer : ProfileBase
{
	private const string DatabaseFileName = "herrevad";

	internal const string ReportsTableName = "local_reports";

	/// <summary>
	/// The cast makes the null bind to the IEnumerable&lt;string&gt; overload rather than the
	/// string[] one.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased("herrevad", new SQLiteFileHeuristic("herrevad", (IEnumerable<string>)null));

	/// <summary>
	/// Returns an empty string for every file, so profile names carry no per-file detail.
	/// </summary>
	protected override string GetProfileName(IVolume context, FileInfo file) => "";

	protected override ApplicationType GetApplicationType() => ApplicationType.Platformo;

	public HerrevadAnalyzer()
	{
	}
}
