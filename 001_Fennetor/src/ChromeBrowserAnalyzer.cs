using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

/// <summary>
/// Analyzer for Chromium-based mobile browser profiles
/// </summary>
[Serializable]
internal sealed class ChromeBrowserAnalyzer : BrowserProfileFinder2
{
    #region Constants

    /// <summary>
    /// Default profile directory name
    /// </summary>
    private const string ProfileDirectory = @"Default";

    /// <summary>
    /// History file name
    /// </summary>
    private const string HistoryFile = @"History";

    /// <summary>
    /// Data directory
    /// </summary>
    private const string DataDirectory = @"app_chrome";

    #endregion Constants

    #region Protected Methods

    /// <summary>
    /// Checks whether the <paramref name="profileFile"/> is a history file.
    /// </summary>
    /// <param name="profileFile">profile file to check</param>
    /// <param name="profileDirectory">profile directory</param>
    /// <param name="options">scan options</param>
    /// <returns><b>true</b> if <paramref name="profileFile"/> is history file of the browser, otherwise <b>false</b></returns>
    protected override bool MatchesProfile(FileInfo profileFile, DirectoryInfo profileDirectory, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual("", profileDirectory.Name))
        {
            return false;
        }
        if (!NameMatcher.AreEqual("", profileFile.Name))
        {
            return false;
        }
        using (DirectoryInfo directoryInfo = profileDirectory.Parent)
        using (DirectoryInfo parentDirectoryInfo = directoryInfo == null ? null : directoryInfo.Parent)
        {
            return directoryInfo != null
                && NameMatcher.AreEqual("", directoryInfo.Name)
                && parentDirectoryInfo != null
                && NameMatcher.AreEqual("", parentDirectoryInfo.Name);
        }
    }
    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Determines base type
    /// </summary>
    /// <returns>Browser type for Chromium-based mobile browser</returns>
    public override BrowserType GetBrowserType()
    {
        return BrowserType.ChromeMobile;
    }
    #endregion Public Methods
}
