using System.Linq;
using Fennetor.IO;

/// <summary>
/// Loads whitelist files
/// </summary>
public static class WhiteListLoader
{
    /// <summary>
    /// Relative path to the whitelists in the program folder
    /// </summary>
    const string WhitelistsFilesPath = @"Search\WhiteLists";

    /// <summary>
    /// Get whitelist content for specified file
    /// </summary>
    /// <param name="file">specified file</param>
    public static string[] LoadWhiteList(string file)
    {
        // The whitelist folder is resolved against the executable folder, not the current
        // directory.
        var path = Path.Combine(AppPaths.GetExecutableFolder(), WhitelistsFilesPath, file);

        // A missing file yields an empty array, so callers treat it as an empty whitelist rather
        // than an error.
        return System.IO.File.Exists(path)
            ? File.ReadAllLines(path).ToArray()
            : new string[0];
    }
}
