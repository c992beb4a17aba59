/*
 * Detects flyby.db SQLite files and builds a FlybyPro DroneProfile for each, identified by the
 * file's full path.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

/// <summary>
/// The parser of the flyby.db database.
/// </summary>
internal class FlybyDatabaseProfile : FileSystemProfileSource<DroneProfile>
{
    /// <inheritdoc/>
    protected override DroneProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        return new DroneProfile(ApplicationType.FlybyPro, this,
            file.FullName, DisplayName);
    }
    private const string FlybyDatabaseFileName = "flyby.db";
    internal const string FlightsFolderName = "flights";

    /// <summary>
    /// Unlike the factory used for database.db, the constructor takes the search name directly; the
    /// SQLite heuristic accepts only flyby.db.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic =>
        new ProfileSearchHeuristic(FlybyDatabaseFileName,
        new SQLiteFileHeuristic(new string[] { FlybyDatabaseFileName }));
}
