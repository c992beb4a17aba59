using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

/// <summary>
/// Analyzer for Dolphin Browser
/// Supports Android
/// </summary>
/// <remarks>
/// Dolphin keeps its browser.db beside its own webview, webview cache, most-visited and launcher
/// databases; a browser.db folder without all of them is the UCWeb Browser's, which
/// <see cref="DolphinBrowserAnalyzer"/> takes.
/// </remarks>
[Serializable]
internal sealed class DolphinBrowserAnalyzer2 : BrowserProfileFinder2
{
    /// <summary>
    /// Gets profile search heuristic
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateSqliteFilenameBased(DolphinBrowserAnalyzer.BrowserDbName,
                new SQLiteFileHeuristic(new string[] { DolphinBrowserAnalyzer.HistoryName, DolphinBrowserAnalyzer.BookmarksName }));
        }
    }

    /// <summary>
    /// Checks whether the <paramref name="profileFile"/> is Dolphin's browser database: a browser.db
    /// with history and bookmarks tables in a folder that holds Dolphin's own databases.
    /// </summary>
    protected override bool MatchesProfile(FileInfo profileFile, DirectoryInfo profileDirectory, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(DolphinBrowserAnalyzer.BrowserDbName, profileFile.Name))
        {
            return false;
        }
        foreach (string name in new string[] { DolphinBrowserAnalyzer.DolphinWebviewDbName, DolphinBrowserAnalyzer.DolphinWebviewCacheDbName, DolphinBrowserAnalyzer.MostVisitedDbName, DolphinBrowserAnalyzer.LauncherDbName })
        {
            if (!CollectionHelper.Any<string>(profileDirectory.GetFileNames(name)))
            {
                return false;
            }
        }
        return SqliteDatabase.FileContainsAllTables(profileFile, new string[] { DolphinBrowserAnalyzer.HistoryName, DolphinBrowserAnalyzer.BookmarksName }, options);
    }

    /// <summary>
    /// returns friendly name of <paramref name="profileDirectory"/>
    /// </summary>
    protected override string GetProfileName(FileInfo profileFile, DirectoryInfo profileDirectory)
    {
        return TypedProfileBase<BrowserProfile>.GetParentPath(profileDirectory);
    }

    /// <summary>
    /// Determines base type
    /// </summary>
    /// <returns>Browser type for Dolphin Browser on Android</returns>
    public override BrowserType GetBrowserType()
    {
        return BrowserType.DolphinAndroid;
    }
}
