/*
 * Registers files named consolidated.db as a geofence evidence source. The search heuristic
 * matches that file name and adds an SQLite file heuristic for the same name. Each matched file is
 * turned into an ApplicationProfile of type GeoFence.
 */
using Fennetor.IO;
using Fennetor.Core;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

/// <summary>
/// Geofences
/// </summary>    
internal class ConsolidatedDatabaseAnalyzer : FileSystemProfileSource<EvidenceCenter.DataModel.Interfaces.ApplicationProfile>
{
    const string ConsolidatedDbName = "consolidated.db";

    /// <summary>
    /// Names of tables that can be scanned for GeoFences information.
    /// </summary>
    internal const string GeoFencesTableName = "GeoFences";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            var heuristic = ProfileSearchHeuristic.CreateFilenameBased(ConsolidatedDbName);
            heuristic.DbHeuristics.Add(new SQLiteFileHeuristic(ConsolidatedDbName));
            return heuristic;
        }
    }

    protected override EvidenceCenter.DataModel.Interfaces.ApplicationProfile LoadProfile(IVolume key, FileInfo file, DirectoryInfo localDir)
    {
        // The profile stores the file's full path and the volume id, and passes an empty string
        // and true, where the messages analyzers pass a numeric address book id and false.
        return new EvidenceCenter.DataModel.Interfaces.ApplicationProfile(
            EvidenceCenter.DataModel.Interfaces.ApplicationType.GeoFence, this, file.FullName, DisplayName, key.Id, "", true);
    }
}
