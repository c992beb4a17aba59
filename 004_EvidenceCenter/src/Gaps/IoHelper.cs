using System.IO;

/// <summary>
/// Plain file-system helpers of the database layer, working on local paths.
/// </summary>
public static class IoHelper
{
    /// <summary>Creates the folder when it is missing and returns its path.</summary>
    public static string EnsureExistence(string folder)
    {
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>The whole text of a file (a script, for instance).</summary>
    public static string ReadAllFileText(string path)
    {
        return File.ReadAllText(path);
    }
}
