/*
 * Describes an analyzer for the Messenger application that finds SQLite files named
 * Messenger.sqlite and passes the same name to an SQLite file heuristic. It reports version 9.20
 * build 2531.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal class MessengerAnalyzer : BaseApplicationProfileAnalyzer
{
    public const string MessageEventsTable = "message_events";
    private const string FileName = "Messenger.sqlite";

    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 9,
        Minor = 20,
        Build = 2531
    };

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased(FileName, new SQLiteFileHeuristic(new string[] { FileName }));

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.MessengerApp;
    }
}
