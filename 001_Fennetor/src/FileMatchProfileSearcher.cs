using Fennetor.IO;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class FileMatchProfileSearcher : BrowserProfileFinder2
{
    protected override bool MatchesProfile(FileInfo file, DirectoryInfo dir, ITaskLogger options)
    {
        if (!NameMatcher.Matches(file.Name, DefaultFileNames.f()))
            return false;

        using (var directory = file.Directory)
        {
            if (directory.GetFileNames(DefaultFileNames.m()).Any())
                return false;

            if (!directory.GetFileNames(DefaultFileNames.q()).Any() &&
                !directory.GetDirectoryNames(DefaultFileNames.x()).Any())
                return false;

            return !BrowserPackages.IsKnownPackage(file.FullName);
        }
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.BaiduRoot;
    }
}
