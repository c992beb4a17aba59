/*
 * Accepts a profile file only when four checks pass. Its name must match the default profile file
 * name, and its folder must hold no excluded file. It must have a database file or folder beside
 * it, and its path must lie under no known browser package. Matches are typed as BaiduRoot.
 */
using Fennetor.IO;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class FileMatchProfileSearcher : BrowserProfileFinder2
{
    protected override bool MatchesProfile(FileInfo file, DirectoryInfo dir, ITaskLogger options)
    {
        if (!NameMatcher.Matches(file.Name, DefaultFileNames.GetProfileFile()))
            return false;

        using (var directory = file.Directory)
        {
            if (directory.GetFileNames(DefaultFileNames.GetExcludedFile()).Any())
                return false;

            if (!directory.GetFileNames(DefaultFileNames.GetDatabaseFile()).Any() &&
                !directory.GetDirectoryNames(DefaultFileNames.GetDatabaseFolder()).Any())
                return false;

            return !BrowserPackages.IsKnownPackage(file.FullName);
        }
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.BaiduRoot;
    }
}
