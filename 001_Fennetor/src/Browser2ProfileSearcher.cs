/*
 * Finds Firefox-type profiles with a SQLite file-name heuristic keyed on the database name, which
 * also accepts the places file name.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class Browser2ProfileSearcher : BrowserProfileSearchBase
{
    private const string DBName = "browser2.db";
    internal const string HistoryTable = "history";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateSqliteFilenameBased(DBName, new SQLiteFileHeuristic(new[] { DBName, "places.sqlite" }));
        }
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.Firefox;
    }
}
