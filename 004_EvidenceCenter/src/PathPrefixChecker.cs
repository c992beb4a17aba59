using System;

/// <summary>
/// Checks that a path does not lie inside a folder, as the application's own folder must not lie
/// inside the temp folder for the media tools it ships to be trusted.
/// </summary>
public static class PathPrefixChecker
{
    /// <summary>
    /// True when the path is outside the folder (case ignored, trailing separators ignored); a
    /// missing path or folder passes.
    /// </summary>
    public static bool Check(string path, string folder)
    {
        if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(folder))
        {
            return true;
        }
        char[] separators = { '\\', '/' };
        string normalizedPath = path.TrimEnd(separators) + "\\";
        string normalizedFolder = folder.TrimEnd(separators) + "\\";
        normalizedPath = normalizedPath.Replace('/', '\\');
        normalizedFolder = normalizedFolder.Replace('/', '\\');
        return !normalizedPath.StartsWith(normalizedFolder, StringComparison.OrdinalIgnoreCase);
    }
}
