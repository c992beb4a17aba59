/*
 * Declares the Google Maps analyzer. It locates the my-places database by file name through the
 * SQLite-aware heuristic and reports a fixed version.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class MyPlacesDbAnalyzer : ProfileBase
{
    private const string DatabaseFileName = "gmm_myplaces.db";
    internal const string SyncItemTable = "sync_item";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // The file name appears twice, once for the search and once for the SQLite heuristic,
            // with no table list. Both must stay equal to DatabaseFileName.
            return ProfileSearchHeuristic.CreateSqliteFilenameBased("gmm_myplaces.db", new SQLiteFileHeuristic("gmm_myplaces.db", (IEnumerable<string>)null));
        }
    }

    public override AnalyzerVersion Version
    {
        get
        {
            // Revision is not set, so it keeps its default value.
            return new AnalyzerVersion()
            {
                Major = (short)10,
                Minor = (byte)26,
                Build = (byte)2
            };
        }
    }

    [SpecialName]
    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.GoogleMaps;
    }
}
