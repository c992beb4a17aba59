/*
 * Recognizes Edge WebCache profiles. It overrides MatchesProfile without calling the base, so the
 * Internet Explorer file and folder tests do not apply here. A file must match one of two names.
 * If its directory then fails a name check the file is accepted, and otherwise a nested directory
 * path must hold a matching file.
 */
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;

internal sealed class WebCacheProfileFinder : IndexDatProfileFinder
{
    private const string WebCacheV01FileName = "WebCacheV01.dat";

    private const string WebCacheV24FileName = "WebCacheV24.dat";

    internal const string DatabaseFolderName = "Database";

    internal const string WebCacheFolderPattern = "WebCache*";

    protected override bool MatchesProfile(FileInfo file, DirectoryInfo dir, ITaskLogger scanOptions)
    {
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 13), file.Name)
            && !NameMatcher.AreEqual(ProfileHelper.TransformText("", 13), file.Name))
        {
            return false;
        }

        // A directory whose name does not match is accepted at once, with no deeper search.
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 13), dir.Name))
        {
            return true;
        }

        return IsWebCacheDirectory(dir);
    }

    private static bool IsWebCacheDirectory(DirectoryInfo dir)
    {
        string[] folderNames =
        {
            ProfileHelper.TransformText("", 13),
            ProfileHelper.TransformText("", 13),
            ProfileHelper.TransformText("", 13),
            ProfileHelper.TransformText("", 13),
            ProfileHelper.TransformText("", 13)
        };

        // Only the first directory found along the five-name path is used. If none is found,
        // foundDir is null, the ?. skips GetFiles and the result is false.
        using (DirectoryInfo foundDir = ProfileAnalyzerBase.EnumeratePathDirectories(dir, folderNames).FirstOrDefault())
        using (FileInfo foundFile = foundDir?.GetFiles(ProfileHelper.TransformText("", 13)).FirstOrDefault())
        {
            return foundFile != null;
        }
    }

    public override BrowserType GetBrowserType() => BrowserType.Edge;
}
