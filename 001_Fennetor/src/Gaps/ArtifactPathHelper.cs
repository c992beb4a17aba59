using System;
using System.Globalization;
using Fennetor.Core.Analyzers;

/// <summary>
/// The layout of a hash set's store on disk: hashes are split into tables by their leading hex
/// digits, and each table is one text file ("1_5.txt" for SHA-1 table 5) inside a leaf of the folder tree.
/// </summary>
internal static class ArtifactPathHelper
{
    /// <summary>
    /// The value of the hash's first <paramref name="prefixLength"/> hex digits.
    /// </summary>
    public static int ParseLeadingHex(string hash, int prefixLength)
    {
        return int.Parse(hash.Substring(0, prefixLength), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The path of folder number <paramref name="folderIndex"/> in the binary tree that
    /// BinaryFolderTree builds: Folder1 holds Folder2 and Folder3, FolderN holds Folder(2N) and
    /// Folder(2N+1), so folder 18 is Folder1/Folder2/Folder4/Folder9/Folder18.
    /// </summary>
    public static string BuildFolderPath(string basePath, int folderIndex)
    {
        string path = string.Empty;
        for (int node = folderIndex; node >= 1; node /= 2)
            path = System.IO.Path.Combine("Folder" + node.ToString(CultureInfo.InvariantCulture), path);
        return System.IO.Path.Combine(basePath, path);
    }

    public static string BuildHashFilePath(string folderPath, HashAlgorithmType algorithm, int fileIndex)
    {
        return System.IO.Path.Combine(folderPath, ((int)algorithm).ToString(CultureInfo.InvariantCulture) + "_" + fileIndex.ToString(CultureInfo.InvariantCulture) + ".txt");
    }

    /// <summary>
    /// The chain of hash-list readers for a file, most particular format first: a SQLite hash
    /// database, a media hash list, a hash list with a header, then any file of bare hashes.
    /// </summary>
    public static IChainedResource CreateProvider(string path)
    {
        IChainedResource provider = new SqliteHashMetadataReader(path);
        provider.SetNext(new MediaHashReader(path));
        provider.SetNext(new HashListReader(path));
        provider.SetNext(new HashFileScanner(path));
        return provider;
    }
}
