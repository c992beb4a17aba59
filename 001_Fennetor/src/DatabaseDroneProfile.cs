/*
 * Finds database.db SQLite files through a filename-based heuristic and turns each match into a
 * RemoteIdControllerApp DroneProfile, identified by the file's full path.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

/// <summary>
/// The parser of the database.db file.
/// </summary>
internal class DatabaseDroneProfile : FileSystemProfileSource<DroneProfile>
{
    /// <inheritdoc/>
    protected override DroneProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        // The file's path, not the directory's, is what the profile records.
        return new DroneProfile(ApplicationType.RemoteIdControllerApp, this,
            file.FullName, DisplayName);
    }
    private const string DatabaseFileName = "database.db";
    public const string FlightsFolderName = "flights";

    /// <summary>
    /// One file name serves as both the search name and the only name the SQLite heuristic accepts.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic =>
        ProfileSearchHeuristic.CreateSqliteFilenameBased(DatabaseFileName, new SQLiteFileHeuristic(new string[] { DatabaseFileName }));
}
