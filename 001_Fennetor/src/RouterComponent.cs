/*
 * Finds browser profiles while a directory tree is scanned. For each candidate file, LoadProfiles
 * yields at most one BrowserProfile, of the type GetBrowserType returns. It does so only when both
 * the file name and its parent directory's name match text built by ProfileHelper.TransformText.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

internal sealed class RouterComponent : TypedProfileBase<BrowserProfile>, IBrowserProfileSearch, IProfileEnumerable<BrowserProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    protected override IEnumerable<BrowserProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> masks, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The file-name test runs first, so a file that does not match ends the iterator before
        // the parent directory is looked up.
        if (!NameMatcher.IsMatch(ProfileHelper.TransformText("", 18), ((System.IO.FileSystemInfo)file).Name))
        {
            yield break;
        }

        // Because the using block spans the yield return, the parent is disposed only when the
        // caller finishes or abandons the enumeration.
        using (DirectoryInfo parent = directory.Parent)
        {
            // A directory without a parent yields no profile.
            if (parent == null || !NameMatcher.IsMatch(((System.IO.FileSystemInfo)parent).Name, ProfileHelper.TransformText("", 18)))
            {
                yield break;
            }

            // The profile gets this analyzer as its owner, along with the matched file's full path
            // and the directory's path.
            yield return new BrowserProfile(GetBrowserType(), this, ((System.IO.FileSystemInfo)file).FullName, GetDirectoryPath(directory));
        }
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 12,
                Minor = 10,
                Build = 0,
                Version = 1163
            };
        }
    }

    [SpecialName]
    public BrowserType GetBrowserType()
    {
        return BrowserType.UCBrowser;
    }

    private const string UcMobilePackageName = "com.UCMobile.intl";

    private const string BookmarkDatabaseName = "bookmark.db";

    /// <summary>
    /// NonSerialized leaves this field out when the object goes through runtime serialization.
    /// </summary>
    [System.NonSerialized]
    private string cachedPath;
}
