/*
 * Identifies a SQLite database by a file name taken from ProfileHelper.TransformText and by its
 * ZPROCESS and ZLIVEUSAGE tables. Matching files are reported as the SqliteDatabase kind.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class Marsh : ProfileNameBase
{
    internal const string ProcessTable = "ZPROCESS";
    internal const string ProcessLiveUsageTable = "ZLIVEUSAGE";

    protected override string GetProfileName()
    {
        return ProfileHelper.TransformText("", 9);
    }

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // The GetProfileName result serves as the filename to match, and both table names are
            // passed to the SQLite heuristic.
            return ProfileSearchHeuristic.CreateSqliteFilenameBased(GetProfileName(),
                new SQLiteFileHeuristic(new string[] { ProcessTable, ProcessLiveUsageTable }));
        }
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion() { Major = 12, Minor = 3, Build = 1, Version = 0 }; }
    }

    protected override ProfileKind3 GetRegistryReader()
    {
        return ProfileKind3.SqliteDatabase;
    }
}
