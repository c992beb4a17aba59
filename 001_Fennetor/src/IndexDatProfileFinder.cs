/*
 * Decides whether a file and its directory form an Internet Explorer profile. MatchesProfile needs
 * the file name to pass IsIndexDatFile. The directory must then pass either the three-level name
 * chain in IsHistoryFolder or the prefix test in GetDirectoryPath. The prefixes come from a static
 * list that the static constructor fills before any member runs.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;

internal class IndexDatProfileFinder : BrowserProfileSearcherBase
{
    internal const string IndexDatFileName = "index.dat";

    internal const string LowFolderName = "Low";

    internal const string HistoryFolderName = "History";

    /// <summary>
    /// Filled once by the static constructor with eleven transformed names and read only by
    /// GetDirectoryPath.
    /// </summary>
    private static readonly IReadOnlyCollection<string> HistoryFoldersToCheck;

    protected override bool MatchesProfile(FileInfo file, DirectoryInfo dir, ITaskLogger scanOptions)
    {
        return IsIndexDatFile(file) && (IsHistoryFolder(dir) || GetDirectoryPath(dir));
    }

    /// <summary>
    /// Returns true only when the directory name starts with none of the listed prefixes. All over
    /// an empty collection would also give true.
    /// </summary>
    internal static bool GetDirectoryPath(DirectoryInfo dir)
    {
        return HistoryFoldersToCheck.All(prefix => !dir.Name.StartsWith(prefix));
    }

    /// <summary>
    /// The check walks up two levels. The directory name must start with a given text, and its
    /// parent's name must equal a text. The grandparent must exist and its name must differ from
    /// two texts.
    /// </summary>
    private static bool IsHistoryFolder(DirectoryInfo dir)
    {
        if (!dir.Name.StartsWith(ProfileHelper.TransformText("", 15)))
        {
            return false;
        }

        // Each parent handle sits in a using block, so it is disposed once its test is done.
        using (DirectoryInfo parent = dir.Parent)
        {
            if (parent == null || !parent.Name.Equals(ProfileHelper.TransformText("", 15)))
            {
                return false;
            }

            using (DirectoryInfo grandParent = parent.Parent)
            {
                // A missing grandparent, as when the parent is a root, makes the chain fail.
                return grandParent != null
                    && !grandParent.Name.Equals(ProfileHelper.TransformText("", 15))
                    && !grandParent.Name.Equals(ProfileHelper.TransformText("", 15));
            }
        }
    }

    private static bool IsIndexDatFile(FileInfo file)
    {
        return NameMatcher.AreEqual(ProfileHelper.TransformText("", 10), file.Name);
    }

    public override BrowserType GetBrowserType() => BrowserType.InternetExplorer;

    static IndexDatProfileFinder()
    {
        HistoryFoldersToCheck = new List<string>
        {
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15),
            ProfileHelper.TransformText("", 15)
        };
    }
}
