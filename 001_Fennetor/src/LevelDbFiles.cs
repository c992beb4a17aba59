/*
 * Decides whether a file name and its folder fit the naming used by a LevelDB store. The name must
 * have a fixed length, contain a marker, and leave a number once the markers are stripped. The
 * folder must also match the given name.
 */
using System;
using System.Linq;

internal static class LevelDbFiles
{
    private const string FirstLogFileName = "000003.log";

    private const string LogExtension = ".log";

    public const string LdbExtension = ".ldb";

    public const string LdbSearchPattern = "*.ldb";

    public const string LogSearchPattern = "*.log";

    /// <summary>
    /// Computed once when the type is first used, from the length of the transformed text.
    /// </summary>
    private static readonly int FileNameLength = ProfileHelper.TransformText("", 8).Length;

    public static bool IsLevelDbDirectory(Fennetor.IO.FileInfo db, Fennetor.IO.DirectoryInfo ldbFolderPath, string ldbFileName)
    {
        int num = 12;
        string name = ((System.IO.FileSystemInfo)db).Name;
        if (name.Length != FileNameLength)
        {
            return false;
        }
        if (!NameMatcher.Contains(name, ProfileHelper.TransformText("", num)) && !NameMatcher.Contains(name, ProfileHelper.TransformText("", num)))
        {
            return false;
        }
        // Stripping uses ordinal comparison, and the remainder must parse as a long. For example,
        // "000003" parses to 3 and passes, while "00a003" or an empty remainder fails.
        string number = NameMatcher.Strip(NameMatcher.Strip(name, ProfileHelper.TransformText("", num), StringComparison.Ordinal), ProfileHelper.TransformText("", num), StringComparison.Ordinal);
        if (!long.TryParse(number, out _))
        {
            return false;
        }
        if (!NameMatcher.Matches(((System.IO.FileSystemInfo)ldbFolderPath).Name, ldbFileName))
        {
            return false;
        }
        // A name without this marker is accepted here. Otherwise the folder must hold no file
        // matching the pattern, meaning FirstOrDefault finds nothing.
        if (!NameMatcher.Contains(name, ProfileHelper.TransformText("", num)))
        {
            return true;
        }
        return string.IsNullOrEmpty(ldbFolderPath.GetFileNames(ProfileHelper.TransformText("", num)).FirstOrDefault());
    }
}
