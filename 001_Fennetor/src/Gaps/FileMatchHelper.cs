using System;
using Fennetor.IO;

/// <summary>
/// File checks the finders share: whether a file starts with given bytes, whether a folder lies
/// at or below a path, and removal of a temporary file.
/// </summary>
internal static class FileMatchHelper
{
    /// <summary>True when the file's first bytes are <paramref name="header"/>.</summary>
    public static bool HasHeader(FileInfo file, byte[] header)
    {
        if (file == null || header == null || !file.Exists || file.Length < header.Length)
        {
            return false;
        }
        using (FileStream stream = file.OpenRead())
        {
            if (stream == null)
            {
                return false;
            }
            byte[] head = new byte[header.Length];
            if (stream.Read(head, 0, head.Length) != head.Length)
            {
                return false;
            }
            return EndianConverter.ArraysEqual(head, header);
        }
    }

    public static bool IsBinaryHeader(FileInfo file, byte[] header)
    {
        return HasHeader(file, header);
    }

    /// <summary>
    /// True when the folder is the one at <paramref name="path"/> or lies below it (names compared
    /// without case).
    /// </summary>
    public static bool IsAtOrBelow(string path, DirectoryInfo directory)
    {
        if (string.IsNullOrEmpty(path) || directory == null)
        {
            return false;
        }
        string root = path.TrimEnd('\\', '/');
        string folder = directory.FullName.TrimEnd('\\', '/');
        if (string.Equals(root, folder, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        return folder.Length > root.Length
            && folder.StartsWith(root, StringComparison.OrdinalIgnoreCase)
            && (folder[root.Length] == '\\' || folder[root.Length] == '/');
    }

    /// <summary>Deletes the file at the path when there is one.</summary>
    public static void DeleteIfExists(string path)
    {
        if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
        {
            System.IO.File.Delete(path);
        }
    }
}
