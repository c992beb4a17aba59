using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

// Class representing the analyzer of evidences of a cloud storage.
internal sealed class AriaStorageAnalyzer : ProfileBase
{
    // Name of the profile's db file
    private const string DbFileName = "AriaStorage.db";

    #region Method Implmentation

    /// <summary>
    /// Gets a profile searcher which will find the profile we are searching for.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(DbFileName);

    /// <summary>
    /// Gets the version of the analyzer.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 3, Minor = 14, Build = 0, Version = 1 };

    #endregion

    /// <summary>
    /// Gets the type of the analyzer.
    /// </summary>
    protected override ApplicationType GetApplicationType() => ApplicationType.Cloud;
}
