using EvidenceCenter.DataModel.Cloud.Interface;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;

// Class representing the analyzer of evidences of a cloud storage.
internal sealed class SpotlightAnalyzer : CloudFileAnalyzerBase
{
    // Name of the profile's db file
    private const string DbFileName = "spotlight.db";
    // Name of the table which holds the info of the filesystem
    internal const string SpotlightItemsTable = "spotlight_items";
    
    #region Method Implmentation

    /// <summary>
    /// Gets a profile searcher which will find the profile we are searching for.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased(DbFileName,
                                                                                                                       new SQLiteFileHeuristic(DbFileName, null));
    
    #endregion

    /// <summary>
    /// Constructs a profile object for the found SQLite file.
    /// </summary>
    protected override CloudFileProfile CreateCloudProfile(FileInfo sourceResourceFile, DirectoryInfo profileFolderInfo)
    {
        return new CloudFileProfile(CloudFileType.User, this, sourceResourceFile.FullName, sourceResourceFile.Name);
    }
}
