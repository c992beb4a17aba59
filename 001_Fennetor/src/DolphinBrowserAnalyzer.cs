using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

/// <summary>
/// Analyzer for UCWeb Browser
/// Supports Android
/// </summary>
[Serializable]
internal sealed class DolphinBrowserAnalyzer : BrowserProfileFinder2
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

    /// <summary>
    /// Dolphin webview database file name
    /// </summary>
    internal const string DolphinWebviewDbName = @"dolphin_webview.db";

    /// <summary>
    /// Dolphin webview cache database file name
    /// </summary>
    internal const string DolphinWebviewCacheDbName = @"dolphin_webviewCache.db";

    /// <summary>
    /// Most visited sites database file name
    /// </summary>
    internal const string MostVisitedDbName = @"most_visited.db";

    /// <summary>
    /// Launcher data file name
    /// </summary>
    internal const string LauncherDbName = @"launcher2.db";

    /// <summary>
    /// Locations file name
    /// </summary>
    private const string LocationsFileName = @"location3.db";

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
                new SQLiteFileHeuristic(new string[] { BrowserDbName, HistoryName }));
        }
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// Checks whether the <paramref name="profileFile"/> is a profile database of the browser.
    /// </summary>
    /// <param name="profileFile">profile file to check</param>
    /// <param name="profileDirectory">profile directory</param>
    /// <param name="options">scan options</param>
    /// <returns><b>true</b> if <paramref name="profileFile"/> is a profile database of the browser, otherwise <b>false</b></returns>
    protected override bool MatchesProfile(FileInfo profileFile, DirectoryInfo profileDirectory, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual("", profileFile.Name))
        {
            return false;
        }
        if (!CollectionHelper.Any<string>(profileDirectory.GetFileNames(BrowserDbName)))
        {
            return false;
        }
        if (!CollectionHelper.Any<string>(profileDirectory.GetFileNames(DolphinWebviewDbName)))
        {
            return true;
        }
        if (!CollectionHelper.Any<string>(profileDirectory.GetFileNames(DolphinWebviewCacheDbName)))
        {
            return true;
        }
        if (!CollectionHelper.Any<string>(profileDirectory.GetFileNames(MostVisitedDbName)))
        {
            return true;
        }
        if (!CollectionHelper.Any<string>(profileDirectory.GetFileNames(LauncherDbName)))
        {
            return true;
        }
        if (!SqliteDatabase.FileContainsAllTables(profileFile, new string[] { HistoryName, BookmarksName }, options))
        {
            return false;
        }
        return !SqliteDatabase.FileContainsTable(profileFile, "", options);
    }

    /// <summary>
    /// Gets list of profiles in <paramref name="dataDirectory"/>.
    /// </summary>
    /// <param name="image">Image where the directories are</param>
    /// <param name="dataDirectory">Android folder.
    /// Directory contains files from all applications.</param>
    /// <param name="serialNumber">serial number</param>
    /// <returns>List of profiles or empty list if no profiles found</returns>
    public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume image, DirectoryInfo dataDirectory, int serialNumber)
    {
        return ProfileSearchBase.CreateProfileIterator(image, dataDirectory, serialNumber);
    }

    /// <summary>
    /// returns friendly name of <paramref name="profileDirectory"/>
    /// </summary>
    /// <param name="profileFile">knownProfileFile</param>
    /// <param name="profileDirectory">knownProfileDirectory</param>
    /// <returns>friendly name</returns>
    protected override string GetProfileName(FileInfo profileFile, DirectoryInfo profileDirectory)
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
            return new AnalyzerVersion() { Major = 12, Minor = 0, Build = 11, Version = 1 };
        }
    }

    /// <summary>
    /// Determines base type
    /// </summary>
    /// <returns>Browser type for UCWeb Browser</returns>
    public override BrowserType GetBrowserType()
    {
        return BrowserType.UcWeb;
    }

    #endregion Public Methods
}
