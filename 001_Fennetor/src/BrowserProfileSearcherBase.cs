/*
 * Turns one candidate root file into at most one BrowserProfile. LoadProfiles asks the subclass's
 * MatchesProfile whether the file and its parent directory qualify. If they do, it yields a
 * profile tagged with the subclass's browser type and named by GetProfileName.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

using System.Collections.Generic;

using Fennetor.Core;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

internal abstract class BrowserProfileSearcherBase : TypedProfileBase<BrowserProfile>, IBrowserProfileSearch, IProfileEnumerable<BrowserProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    #region Methods
    protected abstract bool MatchesProfile(FileInfo fileToScan, DirectoryInfo dir, ITaskLogger options);

    public abstract BrowserType GetBrowserType();

    /// <summary>
    /// Sealed, so subclasses change this behavior only through MatchesProfile, GetBrowserType and
    /// GetProfileName.
    /// </summary>
    protected sealed override IEnumerable<BrowserProfile> LoadProfiles(IVolume context, DirectoryInfo parentDirectory, FileInfo rootFile, IList<string> secondPassExtractorsToSkip, int profileIndex, IList<IProfile> dataInstances, ITaskLogger options)
    {
        if (MatchesProfile(rootFile, parentDirectory, options))
        {
            yield return new BrowserProfile(GetBrowserType(), this, rootFile.FullName, GetProfileName(rootFile, parentDirectory));
        }
    }

    /// <summary>
    /// By default the profile is named after the parent directory's path; an override can also use
    /// the root file.
    /// </summary>
    protected virtual string GetProfileName(FileInfo rootFile, DirectoryInfo directory)
    {
        return TypedProfileBase<BrowserProfile>.GetDirectoryPath(directory);
    }
    #endregion
}
