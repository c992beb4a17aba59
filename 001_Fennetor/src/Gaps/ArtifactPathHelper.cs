using System;
using System.Globalization;
using Fennetor.Core.Analyzers;

/// <summary>
/// The layout of a hash set's store on disk: hashes are split into tables by their leading hex
/// digits, and each table is one text file ("1_5.txt" for SHA-1 table 5) inside a numbered folder.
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

    public static string BuildFolderPath(string basePath, int folderIndex)
    {
        return System.IO.Path.Combine(basePath, folderIndex.ToString(CultureInfo.InvariantCulture));
    }

    public static string BuildHashFilePath(string folderPath, HashAlgorithmType algorithm, int fileIndex)
    {
        return System.IO.Path.Combine(folderPath, ((int)algorithm).ToString(CultureInfo.InvariantCulture) + "_" + fileIndex.ToString(CultureInfo.InvariantCulture) + ".txt");
    }
}
