using EvidenceCenter.DataModel.Cloud.Interface;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;

// Class representing a parser of a file/folder from the cloud.
internal sealed class SnapshotCloudAnalyzer : CloudFileAnalyzerBase
{
    // Name of the db file holding file info
    internal const string SnapshotDatabaseName = "snapshot.db";
    // The table which contains all of the info of the cloud's data
    internal const string CloudEntryName = "cloud_entry";
    // The table which contains all of the info of the local cache 
    private const string LocalCacheTbl = "local_entry";
    // The columns of the table 'cloud_entry'
    private readonly string[] TblColumnsToParse;

    public SnapshotCloudAnalyzer()
    {
        // TblColumnsToParse includes those columns which we parse
        this.TblColumnsToParse = new [] { "path", "hash" };
    }

    // Gets the profile searcher of the parser.
    public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic(SnapshotDatabaseName,
                                                                                                 new SQLiteFileHeuristic(CloudEntryName, this.TblColumnsToParse));

    // Gets the version of the profile.
    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 3, Minor = 46, Build = 7395, Version = 1225 };

    /// <summary>
    /// Creates a profile for the found database file.
    /// </summary>
    /// <param name="fileInfo">The found database file</param>
    /// <param name="profileFolderInfo">The folder of the profile</param>
    /// <returns></returns>
    protected override CloudFileProfile CreateCloudProfile(FileInfo fileInfo, DirectoryInfo profileFolderInfo)
    {
        return new CloudFileProfile(CloudFileType.File, this, fileInfo.FullName, fileInfo.Name);
    }
}
