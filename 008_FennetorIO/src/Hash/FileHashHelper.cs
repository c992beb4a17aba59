/*
 * Computes MD5 or SHA-1 hex strings for single files, and an MD5 digest for a list of files or a
 * whole directory tree. Directory hashing recurses: each level hashes the joined digests of its
 * top-level files, then of its subdirectories, joins those two results and hashes again. Empty
 * parts yield null byte arrays, which ConcatHashes skips, so only levels with content add bytes.
 * HashHelper.GetHashString turns the final bytes into the returned string.
 */
namespace Fennetor.IO.Hash
{
    using System.Security.Cryptography;
    using System.IO;
    using System.Collections.Generic;
    using Fennetor.Core.Helpers;

    /// <summary>
    /// File hash helper sealed class.
    /// </summary>
    public sealed class FileHashHelper
    {
        #region public methods

        #region Md5

        /// <summary>
        /// Computes the md5 hash.
        /// </summary>
        public static string ComputeMd5Hash(FileInfo fInfo)
        {
            // Passing the factory method group lets ComputeHash create a fresh algorithm for each
            // call and dispose it afterwards.
            return ComputeHash(fInfo, MD5.Create);
        }

        #endregion

        #region Sha1

        /// <summary>
        /// Computes the sha1 hash.
        /// </summary>
        public static string ComputeSha1Hash(FileInfo fInfo)
        {
            return ComputeHash(fInfo, SHA1.Create);
        }

        #endregion

        #endregion

        #region private methods

        #region ComputeHash

        private static string ComputeHash(
            FileInfo fileInfo,
            System.Func<HashAlgorithm> createAlgorithm)
        {
            // A null or missing file gives null rather than an exception.
            if (fileInfo == null || !fileInfo.Exists)
                return null;

            using (var stream = fileInfo.OpenRead())
            using (var algorithm = createAlgorithm())
                return HashHelper.GetHashString(algorithm.ComputeHash(stream));
        }

        #endregion

        #region ComputeDirectoryHash

        /// <summary>
        /// Computes the directory hash.
        /// </summary>
        public static string ComputeDirectoryHash(string path)
        {
            var directoryHash = string.Empty;
            // A single MD5 instance is shared by every level of the recursion, since each
            // ComputeHash call finishes and resets its state.
            using (var md5 = MD5.Create())
                directoryHash = HashHelper.GetHashString(ComputeDirectoryHash(path, md5));

            return directoryHash;
        }


        /// <summary>
        /// Computes the hash of <paramref name="files"/> collection.
        /// </summary>
        /// <param name="files">The file collection.</param>
        /// <returns>The files hash string</returns>
        public static string ComputeFilesHash(IEnumerable<string> files)
        {
            var fileHash = string.Empty;
            using (var md5 = MD5.Create())
            {
                var filesHash = ComputeFilesHash(files, md5);
                // If no listed path exists, filesHash is null and the result stays the empty
                // string.
                if (filesHash != null)
                    fileHash = HashHelper.GetHashString(md5.ComputeHash(filesHash));
            }

            return fileHash;
        }

        private static byte[] ComputeDirectoryHash(string path, HashAlgorithm md5)
        {
            var filesHash =
                ComputeFilesHash(path, md5);
            var directoriesHash =
                ComputeDirectoriesHash(path, md5);
            var combinedHash =
                ConcatHashes(filesHash, directoriesHash);

            // Null only when this directory has no files and no subdirectory with content.
            if (combinedHash == null)
                return null;
            return md5.ComputeHash(combinedHash);
        }

        private static byte[] ComputeDirectoriesHash(string path, HashAlgorithm md5)
        {
            byte[] accumulator = null;

            // Digests are joined in the order GetDirectories returns, so the result depends on
            // that order.
            foreach (var directory in Directory.GetDirectories(path, "*",
                     SearchOption.TopDirectoryOnly))
                accumulator =
                    AppendDirectoryHash(accumulator, directory, md5);
            if (accumulator == null)
                return null;
            return md5.ComputeHash(accumulator);
        }

        private static byte[] AppendDirectoryHash(byte[] accumulator, string directory,
             HashAlgorithm md5)
        {
            // Each subdirectory digest is hashed again before it is appended, which adds one more
            // MD5 round for every level of nesting.
            var directoryHash = ComputeDirectoryHash(directory, md5);
            var hashedDirectory = directoryHash == null
                ? null
                : md5.ComputeHash(directoryHash);

            return ConcatHashes(accumulator, hashedDirectory);
        }

        private static byte[] ComputeFilesHash(string path, HashAlgorithm md5)
        {
            return ComputeFilesHash(Directory
                .GetFiles(path, "*.*", SearchOption.TopDirectoryOnly), md5);
        }

        private static byte[] ComputeFilesHash(IEnumerable<string> collection, HashAlgorithm md5)
        {
            byte[] accumulator = null;
            foreach (var path in collection)
            {
                // Paths that are not existing files, such as directories, are skipped.
                if (!File.Exists(path))
                    continue;
                accumulator =
                    AppendFileHash(accumulator, path, md5);
            }

            return accumulator == null ? null : md5.ComputeHash(accumulator);
        }

        private static byte[] AppendFileHash(
            byte[] accumulator, string path, HashAlgorithm md5)
        {
            // FileShare.ReadWrite allows reading files that other handles still hold open for
            // writing.
            using (var stream = FileStreamModel.Create(
                       path,
                       IO.FileMode.Open,
                       IO.FileAccess.Read,
                       IO.FileShare.ReadWrite))
            {
                var fileHash = md5.ComputeHash(stream);
                // The first file's 16-byte digest becomes the accumulator itself, with nothing to
                // join.
                if (accumulator == null)
                    return fileHash;
                return ConcatHashes(accumulator, fileHash);
            }
        }

        /// <summary>
        /// Two 16-byte digests give a 32-byte array, first then second; if one side is null, the
        /// other array itself is returned, not a copy.
        /// </summary>
        private static byte[] ConcatHashes(byte[] first, byte[] second)
        {
            if (first == null)
                return second;
            if (second == null)
                return first;

            var result =
                new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }
        #endregion

        #endregion
    }
}
