/*
 * Declares the secure health SQLite database as a profile source whose application type is Health.
 */
using System;
using Fennetor.IO;
using Fennetor.Core;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

/// <summary>
/// Health database
/// </summary>    
internal sealed class HealthDatabaseAnalyzer : BaseApplicationProfileAnalyzer
{
    const string HealthDbName = "healthdb_secure.sqlite";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        // No SQLiteFileHeuristic is attached here, unlike the geofence and map analyzers, so the
        // search heuristic matches on the file name only.
        get { return ProfileSearchHeuristic.CreateFilenameBased(HealthDbName); }
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            { 
                Major = 13,
                Minor = 3,
                Revision = 0,
                Version = 0
            };
        }
    }

    protected override EvidenceCenter.DataModel.Interfaces.ApplicationType GetApplicationType()
    {
        return EvidenceCenter.DataModel.Interfaces.ApplicationType.Health;
    }
}
