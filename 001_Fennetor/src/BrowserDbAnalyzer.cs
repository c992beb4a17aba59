using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

/// <summary>
/// Analyzer for browser.db based browser profiles
/// </summary>
[Serializable]
internal sealed class BrowserDbAnalyzer : BrowserProfileSearchBase
{
    #region Constants

    /// <summary>
    /// Database file name
    /// </summary>
    internal const string BrowserDbName = @"browser.db";

    /// <summary>
    /// History table name
    /// </summary>
    internal const string HistoryName = @"history";

    /// <summary>
    /// Bookmarks table name
    /// </summary>
    internal const string BookmarksName = @"bookmarks";

    #endregion Constants

    #region Public Properties

    /// <summary>
    /// Gets profile search heuristic
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateSqliteFilenameBased(BrowserDbName,
                new SQLiteFileHeuristic(new string[] { BrowserDbName, HistoryName, BookmarksName }));
        }
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// returns friendly name of <paramref name="profileDirectory"/>
    /// </summary>
    /// <param name="profileFile">knownProfileFile</param>
    /// <param name="profileDirectory">knownProfileDirectory</param>
    /// <returns>friendly name</returns>
    protected override string ResolveProfileName(FileInfo profileFile, DirectoryInfo profileDirectory)
    {
        return TypedProfileBase<BrowserProfile>.GetParentPath(profileDirectory);
    }

    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Get analyzer version
    /// </summary>
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion() { Major = 34, Minor = 0, Build = 1 };
        }
    }

    /// <summary>
    /// Determines base type
    /// </summary>
    /// <returns>Browser type for the browser.db based browser</returns>
    public override BrowserType GetBrowserType()
    {
        return BrowserType.AndroidBrowser;
    }

    #endregion Public Methods
}
