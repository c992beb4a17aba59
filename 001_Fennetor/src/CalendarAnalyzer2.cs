/*
 * Declares a calendar analyzer whose profiles are found by the DbName filename. Each read of the
 * heuristic property builds a new heuristic and appends SQLite file heuristics for that name to
 * its DbHeuristics list.
 */
using EvidenceCenter.Base.Analyzers;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;


internal sealed class CalendarAnalyzer2 : ProfileBase
{
	private const string DbName = "calendar.db";
	internal const string EventsTable = "Events";
	internal const string EventsTbTable = "Events_tb";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			var psh = ProfileSearchHeuristic.CreateFilenameBased(DbName);
			psh.DbHeuristics.Add(new SQLiteFileHeuristic(DbName, null));
			psh.DbHeuristics.Add(new SQLiteFileHeuristic(DbName, null));
			return psh;
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Calendar;
	}
}
