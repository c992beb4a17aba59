/*
 * Normalizes a path with Utils, then swaps alternate separators for the platform separator; null
 * passes through.
 */
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;

public class PathNormalizer
{
    public static string NormalizePath(string path)
    {
        return Utils.NormalizeFilePath(path)?.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
    }
}
