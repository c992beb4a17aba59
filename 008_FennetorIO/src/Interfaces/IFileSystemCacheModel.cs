using Fennetor.IO.Cache.Serialize;
using Fennetor.IO.Handles;

namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Manages the cache database for each file system.
    /// </summary>
    public interface IFileSystemCacheModel
    {
        /// <summary>
        /// Return the file system that holds the file or folder identified by the path
        /// </summary>
        /// <param name="path">A valid path to a file or folder</param>
        /// <returns></returns>
        IFileSystem GetFileSystem(string path);

        /// <summary>
        /// Looks up by the integer partition id, which is not a path.
        /// </summary>
        IFileSystem GetFileSystemByPartitionId(int partitionId);

        /// <summary>
        /// Produces a DTO that can be stored with the case.
        /// </summary>
        FileSystemDto Serialize(IFileSystem fileSystem);

        /// <summary>
        ///     Create cache for a file system. Store a new entry in the database, if none found.
        /// </summary>
        void CreateCache(IFileSystem fileSystem, IDiskHandle diskHandle);

        /// <summary>
        ///     Delete the file system cache contents, including the shadow copy file, unregisters it and shutsdown its
        ///     database instance
        /// </summary>
        /// <param name="fileSystem">A cachable file system</param>
        void DeleteCache(IFileSystem fileSystem);

        /// <summary>
        /// Close the database connection to the disk image file system cache
        /// </summary>
        /// <param name="fileSystem"></param>
        void CloseCacheConnection(IFileSystem fileSystem);

        /// <summary>
        /// Opens an existing cache using the stored DTO; CreateCache builds a new one.
        /// </summary>
        void OpenCache(IFileSystem fileSystem, DiskImageStorageDto diskImageStorageDto, IDiskHandle diskHandle);
    }
}
