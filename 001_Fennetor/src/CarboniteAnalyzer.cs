using EvidenceCenter.DataModel.Cloud.Interface;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;

// Class representing the analyzer of evidences of a cloud storage.
internal sealed class CarboniteAnalyzer : CloudFileAnalyzerBase
{
    // Name of the profile's db file
    private const string DbFileName = "CarboniteFiles.dat";

    #region Method Implmentation

    /// <summary>
    /// Gets a profile searcher which will find the profile we are searching for.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(DbFileName);

    /// <summary>
    /// Gets the version of the analyzer.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion() { Major = 6, Minor = 3, Revision = 5, Build = 8094, Version = 1 };

    #endregion

    /// <summary>
    /// Creates a profile for the found file.
    /// </summary>
    protected override CloudFileProfile CreateCloudProfile(FileInfo sourceResourceFile, DirectoryInfo profileFolderInfo)
    {
        return new CloudFileProfile(CloudFileType.Backup, this, sourceResourceFile.FullName, this.DisplayName);
    }
}
