/*
 * Marks a directory as a Tinder chat profile when the search heuristic matches the database named
 * c.db, checked with an SQLite heuristic given the short name constant.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using Fennetor.IO;
internal sealed class SqliteDatabaseAnalyzer : ProfileFinder<ApplicationProfile>
{
    internal const string PrimaryDbName = "c.db";

    internal const string ShortName = "m";

    internal const string SecondaryDbName = "w.db";

    protected override ApplicationProfile CreateProfile(IVolume context, DirectoryInfo directory)
    {
        // The profile's path is the directory's full path, and the profile carries the id of the
        // volume it was found on.
        return new ApplicationProfile(ApplicationType.TinderChat, this, directory.FullName, DisplayName, context.Id, null, false);
    }

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased(PrimaryDbName, new SQLiteFileHeuristic(ShortName, null));
}
