/*
 * Base for browser profile searchers. The file-system source calls LoadProfile for each matched
 * file. It builds a profile tagged with the subclass's browser type, this searcher, the file path
 * and a display name from ResolveProfileName, which by default is the directory path.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

internal abstract class BrowserProfileSearchBase : FileSystemProfileSource<BrowserProfile>, IBrowserProfileSearch, IProfileEnumerable<BrowserProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    public abstract BrowserType GetBrowserType();

    protected sealed override BrowserProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo dir)
    {
        return new BrowserProfile(GetBrowserType(), this, file.FullName, ResolveProfileName(file, dir));
    }

    protected virtual string ResolveProfileName(FileInfo file, DirectoryInfo dir)
    {
        return TypedProfileBase<BrowserProfile>.GetDirectoryPath(dir);
    }
}
