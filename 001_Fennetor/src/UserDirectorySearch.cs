/*
 * Scans the directory given by base.GetSourcePath() for child directories that pass both a search
 * pattern and a case-insensitive regex. The pattern and the regex come from the same transformed
 * text. For each child that passes, it records the full path of that child's first matching
 * subdirectory. Recorded paths collect in foundPaths, which ItemIds exposes. After one successful
 * scan, later calls return true at once without scanning again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;
using Fennetor.IO.Model;

public class UserDirectorySearch : FolderSearch
{
    private const string UserDirectoryName = "User";

    /// <summary>
    /// Set when the first path is recorded and never reset. This short-circuit is why foundPaths
    /// only ever holds the results of a single scan.
    /// </summary>
    private bool found;

    private readonly List<string> foundPaths = new List<string>();

    private string sourcePath;

    private string comment;

    public string GetSourcePath()
    {
        return this.sourcePath;
    }

    protected void SetSourcePath(string value)
    {
        this.sourcePath = value;
    }

    public string GetComment()
    {
        return this.comment;
    }

    public void SetComment(string value)
    {
        this.comment = value;
    }

    /// <summary>
    /// Hands out the live list behind a read-only interface rather than a copy.
    /// </summary>
    public IReadOnlyList<string> ItemIds()
    {
        return this.foundPaths;
    }

    protected override void ApplyParsedArguments(IList<string> arguments)
    {
        // The list must have at least four entries. Entries 2 and 3 are taken, and entries 0 and 1
        // are ignored here.
        this.SetSourcePath(arguments[2]);
        this.SetComment(arguments[3]);
    }

    public override bool ContainsMatchingFolder()
    {
        int num = 16;
        if (this.found)
        {
            return true;
        }
        // The same transformed text serves as this regex and as the GetDirectories pattern below.
        // The regex is rebuilt and compiled on every call that has not yet succeeded.
        Regex regex = new Regex(ProfileHelper.TransformText("", num), RegexOptions.IgnoreCase | RegexOptions.Compiled);
        using (DirectoryInfo directoryInfo = DirectoryInfoModel.Create(base.GetSourcePath(), 0UL, 0UL))
        {
            // A null or missing root returns false and leaves found unchanged, so a later call
            // scans again.
            if (directoryInfo == null || !directoryInfo.Exists)
            {
                return false;
            }
            foreach (DirectoryInfo userDirectory in directoryInfo.GetDirectories(ProfileHelper.TransformText("", num)))
            {
                // Every enumerated child is disposed, including those the regex rejects.
                using (userDirectory)
                {
                    if (!regex.IsMatch(userDirectory.Name))
                    {
                        continue;
                    }
                    // Only the first subdirectory matching the pattern is taken. FirstOrDefault
                    // returns null when there is none, and that child is then skipped.
                    using (DirectoryInfo subDirectory = userDirectory.GetDirectories(ProfileHelper.TransformText("", num)).FirstOrDefault<DirectoryInfo>())
                    {
                        if (subDirectory != null && subDirectory.Exists)
                        {
                            this.foundPaths.Add(subDirectory.FullName);
                            this.found = true;
                        }
                    }
                }
            }
            // True exactly when this scan recorded at least one path.
            return this.foundPaths.Count != 0;
        }
    }
}
