using System;
using System.Collections.Concurrent;
using System.Linq;
using Fennetor.IO.Cache.Serialize;
using Fennetor.IO.Handles;

namespace Fennetor.IO.Model.Common
{
    /// <summary>
    /// Keeps the cached file systems by partition id; each one carries its own cache database.
    /// </summary>
    public partial class CommonFileSystemCacheModel
    {
        private readonly ConcurrentDictionary<int, IFileSystem> fileSystems = new ConcurrentDictionary<int, IFileSystem>();

        public IFileSystem GetFileSystem(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            // The deepest root that holds the path wins, so a file system mounted inside another
            // one is found first.
            return fileSystems.Values
                .Where(fs => IsUnderRoot(path, fs.RootDirectory))
                .OrderByDescending(fs => fs.RootDirectory.Length)
                .FirstOrDefault();
        }

        private static bool IsUnderRoot(string path, string root)
        {
            if (string.IsNullOrEmpty(root) || !path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                return false;
            char last = root[root.Length - 1];
            return path.Length == root.Length || last == '\\' || last == '/' || path[root.Length] == '\\' || path[root.Length] == '/';
        }

        public IFileSystem GetFileSystemByPartitionId(int partitionId)
        {
            IFileSystem fs;
            return fileSystems.TryGetValue(partitionId, out fs) ? fs : null;
        }

        public FileSystemDto Serialize(IFileSystem fileSystem)
        {
            return new FileSystemDto(fileSystem.DbCacheInstance);
        }

        public void CreateCache(IFileSystem fileSystem, IDiskHandle diskHandle)
        {
            fileSystems[fileSystem.Guid] = fileSystem;
        }

        public void DeleteCache(IFileSystem fileSystem)
        {
            IFileSystem removed;
            fileSystems.TryRemove(fileSystem.Guid, out removed);

            var db = fileSystem.DbCacheInstance;
            fileSystem.DbCacheInstance = null;
            if (db == null)
                return;
            db.Dispose();
            if (!string.IsNullOrEmpty(db.dbFilePath) && System.IO.File.Exists(db.dbFilePath))
                System.IO.File.Delete(db.dbFilePath);
        }

        public void CloseCacheConnection(IFileSystem fileSystem)
        {
            fileSystem.DbCacheInstance?.Dispose();
        }

        public void OpenCache(IFileSystem fileSystem, DiskImageStorageDto diskImageStorageDto, IDiskHandle diskHandle)
        {
            FileSystemDto fsDto;
            if (diskImageStorageDto != null && fileSystem.CacheId != null && diskImageStorageDto.TryGet(fileSystem.CacheId, out fsDto))
                fileSystem.DbCacheInstance = fsDto.DbInstance;
            CreateCache(fileSystem, diskHandle);
        }
    }
}
