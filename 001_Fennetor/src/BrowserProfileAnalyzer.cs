using System;
using System.Collections.Generic;
using System.Data.SQLite;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using Fennetor.IO;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Browser;

/// <summary>
/// Browser profile analyzer
/// </summary>
[Serializable]
internal sealed class BrowserProfileAnalyzer : TypedProfileBase<BrowserProfile>, IBrowserProfileSearch, IProfileEnumerable<BrowserProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, Fennetor.Core.IProfileSearcher, Fennetor.Core.IProfileTypeInfo
{
    #region Protected Methods

    /// <summary>
    /// Checks the known profile file and returns the browser profile it holds.
    /// </summary>
    /// <param name="image">The image.</param>
    /// <param name="profileDirectory">The profile directory.</param>
    /// <param name="knownProfileFile">The known profile file.</param>
    /// <param name="allAnalyzingFiles">All analyzing files.</param>
    /// <param name="serialNumber">The serial number.</param>
    /// <param name="profiles">The profiles.</param>
    /// <param name="options">The scan options.</param>
    /// <returns>All profiles found in the known profile file.</returns>
    protected override IEnumerable<BrowserProfile> LoadProfiles(IVolume image, DirectoryInfo profileDirectory, FileInfo knownProfileFile, IList<string> allAnalyzingFiles, int serialNumber, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual("", knownProfileFile.Name))
        {
            yield break;
        }
        if (!SqliteDatabase.FileContainsTableMatching(knownProfileFile, "", new string[] { "", "" }, options))
        {
            yield break;
        }
        if (BrowserPackages.IsKnownPackage(profileDirectory.FullName))
        {
            yield break;
        }
        yield return new BrowserProfile(GetBrowserType(), this, knownProfileFile.FullName, GetParentPath(profileDirectory));
    }
    #endregion Protected Methods

    #region IBrowserProfile Members

    /// <summary>
    /// Determines base type
    /// </summary>
    /// <returns>Browser type of the profile</returns>
    public BrowserType GetBrowserType()
    {
        return BrowserType.AndroidGeneric;
    }

    #endregion IBrowserProfile Members
}
