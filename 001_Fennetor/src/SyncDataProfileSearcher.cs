/*
 * Declares a searcher for FirefoxSync profiles that finds candidate files named SyncData.sqlite3
 * through an SQLite file-name heuristic.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class SyncDataProfileSearcher : BrowserProfileSearchBase
{
    internal const string MetasTable = "metas";
    private const string SyncDataDatabaseFileName = "SyncData.sqlite3";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateSqliteFilenameBased( SyncDataDatabaseFileName,
                                                                     new SQLiteFileHeuristic(SyncDataDatabaseFileName, (IEnumerable<string>)null) );
        }
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.FirefoxSync;
    }

    public SyncDataProfileSearcher() { }
}
