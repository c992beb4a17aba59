using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

using System.Collections.Generic;

using Fennetor.Core;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

internal abstract class BrowserProfileSearcherBase : TypedProfileBase<BrowserProfile>, IBrowserProfileSearch, IProfileEnumerable<BrowserProfile>, IProfileSource, IArtifactParser, ILogReporter, IProfileSearcher, IProfileTypeInfo
{
    #region Methods
    protected abstract bool MatchesProfile(FileInfo fileToScan, DirectoryInfo dir, ScanOptions2 options);

    public abstract BrowserType GetBrowserType();

    protected sealed override IEnumerable<BrowserProfile> LoadProfiles(ScanContext context, DirectoryInfo parentDirectory, FileInfo rootFile, IList<string> secondPassExtractorsToSkip, int profileIndex, IList<IProfile> dataInstances, ScanOptions2 options)
    {
        if (MatchesProfile(rootFile, parentDirectory, options))
        {
            yield return new BrowserProfile(GetBrowserType(), this, rootFile.FullName, GetProfileName(rootFile, parentDirectory));
        }
    }

    protected virtual string GetProfileName(FileInfo rootFile, DirectoryInfo directory)
    {
        return TypedProfileBase<BrowserProfile>.GetDirectoryPath(directory);
    }
    #endregion
}
