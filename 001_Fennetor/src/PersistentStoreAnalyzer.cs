/*
 * Declares the map location store as a profile source whose application type is AppleMaps. Its
 * search heuristic pairs the file name persistentstore.sqllite with an SQLite file heuristic for
 * the same name, and the analyzer reports version 4.7.0.1.
 */
using System;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

/// <summary>
/// Apple Map Apps
/// </summary>    
internal sealed class PersistentStoreAnalyzer : ProfileBase
{
    /// <summary>
    /// The heuristic matches exactly this spelling, so editing the string changes which files are
    /// found.
    /// </summary>
    const string LocationChangedDefaultFileName = "persistentstore.sqllite";

    /// <summary>
    /// Names of tables that can be scanned for location information.
    /// </summary>
    internal const string LocationTableName = "ZLOCATION";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get { 
            // One factory call takes both the file name and its SQLite heuristic, whereas the
            // geofence analyzer adds its SQLite heuristic to DbHeuristics afterwards.
            return ProfileSearchHeuristic.CreateSqliteFilenameBased(
                LocationChangedDefaultFileName, 
                new SQLiteFileHeuristic(LocationChangedDefaultFileName));
        }
    }
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 4,
                Minor = 7,
                Revision =0,
                Version = 1
            };
        }
    }
    protected override EvidenceCenter.DataModel.Interfaces.ApplicationType GetApplicationType()
    {
        return EvidenceCenter.DataModel.Interfaces.ApplicationType.AppleMaps;
    }       
}
