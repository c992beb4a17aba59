/*
 * Declares an analyzer for the HistoryDb application type. It finds its database by file name
 * alone, with no SQLite table check, and reports a fixed analyzer version.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class HistoryDbAnalyzer2 : ProfileBase
{
    private const string DatabaseFileName = "historydb_sql";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // This literal repeats the DatabaseFileName value, so the two must be changed
            // together.
            return ProfileSearchHeuristic.CreateFilenameBased("historydb_sql");
        }
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion()
            {
                Major = (short)6,
                Minor = (byte)2,
                Build = (byte)0
            };
        }
    }

    [SpecialName]
    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.HistoryDb;
    }
}
