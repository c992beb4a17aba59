using System;
using System.IO;
using Fennetor.Core.Logging;
using FileInfo = Fennetor.IO.FileInfo;

/// <summary>
/// Reads a property list (binary or XML) into its nodes for the finders; a file that is not a
/// readable property list gives null, and the reason goes to the logger when one is given.
/// </summary>
internal static class PlistReader2
{
    public static PlistObject ParseFile(FileInfo file)
    {
        return ParseFile(file, null);
    }

    public static PlistObject ParseFile(FileInfo file, ITaskLogger logger)
    {
        if (file == null || !file.Exists)
        {
            return null;
        }
        try
        {
            return PlistParser.Parse(file);
        }
        catch (Exception e)
        {
            logger?.Trace("Cannot read property list {0}: {1}", file.FullName, e.Message);
            return null;
        }
    }

    public static PlistObject ParseStream(Stream stream, IBasicLogger logger, string name)
    {
        if (stream == null)
        {
            return null;
        }
        try
        {
            return PlistParser.Parse(stream);
        }
        catch (Exception e)
        {
            logger?.Trace("Cannot read property list {0}: {1}", name, e.Message);
            return null;
        }
    }

    /// <summary>The node under the key when it is of type T.</summary>
    public static bool TryGetNode<T>(PlistDictionary dictionary, string key, out T value) where T : PlistObject
    {
        value = dictionary?.Get(key) as T;
        return value != null;
    }
}
