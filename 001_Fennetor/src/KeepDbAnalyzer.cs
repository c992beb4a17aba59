/*
 * Declares the Google Keep analyzer, which locates its database by file name through the
 * SQLite-aware search heuristic.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class KeepDbAnalyzer : ProfileBase
{
    private const string DatabaseFileName = "keep.db";
    public const string ListItemTable = "list_item";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // The same file name goes to both the search and the SQLite heuristic, and no table
            // list is supplied.
            return ProfileSearchHeuristic.CreateSqliteFilenameBased("keep.db", new SQLiteFileHeuristic("keep.db", (IEnumerable<string>)null));
        }
    }

    [SpecialName]
    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.GoogleKeep;
    }
}
