/*
 * Detects Flyby.sqlite files and reports each as a FlybyPro DroneProfile, the same application
 * type given to flyby.db matches.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

/// <summary>
/// Represents a Flyby.sqlite parser.
/// </summary>
internal class FlybySqliteProfile : FileSystemProfileSource<DroneProfile>
{
    internal const string SqliteFileName = "Flyby.sqlite";
    internal const string ZFlightFolderName = "ZFLIGHT";

    /// <summary>
    /// A new heuristic is built on each read of the property, with SqliteFileName as both the
    /// search name and the only accepted SQLite name.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic(SqliteFileName, new SQLiteFileHeuristic(new string[] { SqliteFileName }));

    protected override DroneProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        // The matched file's path identifies the profile.
        return new DroneProfile(ApplicationType.FlybyPro, this, file.FullName, DisplayName);
    }
}
