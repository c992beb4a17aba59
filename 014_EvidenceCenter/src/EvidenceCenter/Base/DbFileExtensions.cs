using System;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// What the item list and the file opener read from a file of the case database: its name,
    /// its content, its times and a file object of its own for reading it.
    /// </summary>
    public static class DbFileExtensions
    {
        /// <summary>
        /// A new file object over the same file, which the caller disposes; null when the file has
        /// no file information.
        /// </summary>
        public static Fennetor.IO.FileInfo CreateFileInfo(this IDbFile dbFile)
        {
            Fennetor.IO.FileInfo fileInfo = dbFile.FileInfo;
            return fileInfo == null ? null : Fennetor.IO.Model.FileInfoModel.Create(fileInfo.FullName, 0UL, 0UL);
        }

        /// <summary>
        /// The file to open: the file object reads through the volume the file lies on, so an
        /// unlocked volume gives the decrypted content.
        /// </summary>
        public static Fennetor.IO.FileInfo CreateDecryptionContext(this IDbFile dbFile)
        {
            return dbFile.CreateFileInfo();
        }

        public static string GetFileName(this IDbFile dbFile)
        {
            return dbFile.FileName;
        }

        /// <summary>
        /// The inline content; a file kept outside the database row is read from its file.
        /// </summary>
        public static byte[] GetContent(this IDbFile dbFile)
        {
            if (dbFile.Data != null)
            {
                return dbFile.Data;
            }

            Fennetor.IO.FileInfo fileInfo = dbFile.FileInfo;
            return fileInfo == null ? null : Fennetor.IO.File.ReadAllBytes(fileInfo.FullName);
        }

        public static DateTime GetCreationTime(this IDbFile dbFile)
        {
            return dbFile.FileCreationTime;
        }

        public static DateTime GetLastAccessTime(this IDbFile dbFile)
        {
            return dbFile.FileAccessTime;
        }

        public static DateTime GetLastWriteTime(this IDbFile dbFile)
        {
            return dbFile.FileModificationTime;
        }
    }
}
