/*
 * Turns evidence paths into paths relative to their device or file-system root, and pulls file and
 * directory names out of paths. ResolvePath reads the device type and name from a volume and hands
 * them to ResolveForDevice. For private devices that method strips the device name, and for others
 * it strips the root raw directory of the file system that the cache returns for the path. The
 * name helpers trim or split on both separator characters held in Separators, which the static
 * constructor fills.
 */
using System;
using Fennetor.IO;
using Fennetor.IO.Handles;
using IFileSystem = Fennetor.IO.IFileSystem;
using static Fennetor.IO.Interfaces.IoModels;

public static class PathHelper
{
    private static readonly char[] Separators;

    public static bool IsPhysicalImage(IVolume volume)
    {
        return !volume.IsLogicalImage();
    }

    public static string ResolvePath(string path, IVolume volume)
    {
        return ResolveForDevice(path, volume.DeviceType(), volume.DeviceName());
    }

    public static string ResolveForDevice(string path, DeviceType deviceType, string devicePath)
    {
        // Private devices skip the file-system lookup and drop the device name as the path prefix.
        if (deviceType == DeviceType.Private)
        {
            return TextUtil.RemovePrefix(path, devicePath, StringComparison.InvariantCulture);
        }

        IFileSystem fileSystem = GetFileSystem(path);
        if (fileSystem != null)
        {
            string rootRawDirectory = fileSystem.RootRawDirectory;
            return TextUtil.RemovePrefix(path, rootRawDirectory, StringComparison.InvariantCulture);
        }

        // Null means the cache returned no file system for the path, so callers must handle a null
        // result.
        return null;
    }

    public static IFileSystem GetFileSystem(string path)
    {
        return FileSystemCacheModel.GetFileSystem(path);
    }

    public static string GetFileNameFromPath(string path)
    {
        // Trailing separators are trimmed first, so a directory path such as "a/b/" yields "b"
        // rather than an empty name.
        return Path.GetFileName(path.TrimEnd(Separators));
    }

    public static string AddTrailingSeparator(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }

        if (TextUtil.EndsWith(path, Path.DirectorySeparatorChar.ToString()))
        {
            return path;
        }

        if (TextUtil.EndsWith(path, Path.AltDirectorySeparatorChar.ToString()))
        {
            return path;
        }

        return path + Path.DirectorySeparatorChar;
    }

    [Obsolete("Do not use it. Causes performance problems")]
    private static string ToDirectoryPath(string path)
    {
        // This checks the disk on every call, and an existing file is replaced by its parent
        // directory plus a separator.
        if (File.Exists(path))
        {
            return Path.GetDirectoryName(path) + Path.DirectorySeparatorChar;
        }

        if (path.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase))
        {
            return path;
        }

        return path + Path.DirectorySeparatorChar;
    }

    public static string GetLastName(string path)
    {
        string text = ToDirectoryPath(path);
        // Empty entries are dropped so that doubled or trailing separators give no blank names;
        // for example, "c:\data\" gives "data".
        string[] parts = text.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length != 0)
            return parts[parts.Length - 1];
        return text;
    }

    static PathHelper()
    {
        Separators = new char[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar };
    }
}
