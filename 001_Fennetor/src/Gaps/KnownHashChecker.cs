using System;
using System.IO;
using System.Linq;
using Fennetor.IO.Hash;
using Fennetor.Core.Analyzers;

/// <summary>
/// Looks a file's hashes up in a hash set's store (the table files that HashListLoader writes).
/// </summary>
internal static class KnownHashChecker
{
    /// <summary>
    /// True when one of the file's hashes of the asked algorithms is listed in the set.
    /// </summary>
    public static bool IsKnownHash(IHashSetDescriptor hashSet, FileHashInfo fileHash, HashAlgorithmType hashAlgorithm)
    {
        return (hashAlgorithm.HasFlag(HashAlgorithmType.SHA1) && Contains(hashSet, HashAlgorithmType.SHA1, fileHash.Sha1))
            || (hashAlgorithm.HasFlag(HashAlgorithmType.SHA256) && Contains(hashSet, HashAlgorithmType.SHA256, fileHash.Sha256))
            || (hashAlgorithm.HasFlag(HashAlgorithmType.MD5) && Contains(hashSet, HashAlgorithmType.MD5, fileHash.Md5));
    }

    static bool Contains(IHashSetDescriptor hashSet, HashAlgorithmType algorithm, string hash)
    {
        if (string.IsNullOrEmpty(hash) || hash.Length < hashSet.PrefixLength)
            return false;
        // The same table numbering as HashListLoader.BuildHashFilePaths.
        int tablesCount = (int)Math.Pow(16, hashSet.PrefixLength);
        int index = ArtifactPathHelper.ParseLeadingHex(hash, hashSet.PrefixLength);
        int folderIndex = index / hashSet.FilesInFolder + tablesCount / hashSet.FilesInFolder;
        int fileIndex = index % hashSet.FilesInFolder;
        string filePath = ArtifactPathHelper.BuildHashFilePath(ArtifactPathHelper.BuildFolderPath(hashSet.WelrafenHashSetDbFullPath, folderIndex), algorithm, fileIndex);
        if (!File.Exists(filePath))
            return false;
        return File.ReadLines(filePath).Any(line => string.Equals(line.Trim(), hash, StringComparison.OrdinalIgnoreCase));
    }
}
