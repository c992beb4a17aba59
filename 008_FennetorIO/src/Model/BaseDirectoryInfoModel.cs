/*
 * Base for directory models: it resolves directories through the file-system cache, leaves plain
 * creation, temp-folder copying and shutdown to subclasses, and gives defaults for child lookup
 * and privilege checks. Subclasses share FilterByPattern to narrow a child list to names matching
 * a search pattern.
 */
using Fennetor.IO.Interfaces;
using Fennetor.IO.Patterns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Dynamic;
using Fennetor.IO.Cache;

namespace Fennetor.IO.Model
{
    public abstract class BaseDirectoryInfoModel : IDirectoryInfoModel
    {

        /// <summary>
        /// Looks up the file system that owns the path first. If none is cached, it returns null
        /// without asking for the directory; otherwise it passes addr and parentAddr on with that
        /// file system.
        /// </summary>
        public DirectoryInfo CreateFromCache(String path, ulong addr, ulong parentAddr)
        {
            IFileSystem fileSystem;
            fileSystem = FileSystemCacheHelper.GetFileSystem(path);
            if (fileSystem == null)
            {
                return null;
            }
            return FileSystemCacheHelper.GetDirectory(path, addr, parentAddr, fileSystem);
        }
        public abstract DirectoryInfo Create(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0);
        public abstract DirectoryInfo CreateBypassInstanceCache(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0);

        public abstract String CopyContentIntoTheTemporaryFolder(DirectoryInfo dir);

        /// <summary>
        /// Both lookup defaults return null, not an empty sequence, until a subclass overrides
        /// them.
        /// </summary>
        public virtual IEnumerable<DirectoryInfo> LookupChildrenDirs(DirectoryInfo dir, ulong nativeAddress, String pattern, SearchOption searchOption)
        {
            return null;
        }
        public virtual IEnumerable<FileInfo> LookupChildrenFiles(DirectoryInfo dir, ulong nativeAddress, String pattern, SearchOption searchOption)
        {
            return null;
        }

        /// <summary>
        /// Both the privilege and modify checks deny by default with false.
        /// </summary>
        public virtual bool ElevatePrivileges(String path)
        {
            return false;
        }

        public virtual bool IsModifyAllowed(String path)
        {
            return false;
        }
        public abstract void ShutDown();

        /// <summary>
        /// A lazy iterator, so nothing is matched until enumeration. Only the file name part of
        /// Name is tested. For example, "*.txt" yields a.txt and disposes b.log. Items after the
        /// point where enumeration stops are neither yielded nor disposed.
        /// </summary>
        public static IEnumerable<T> FilterByPattern<T>(IEnumerable<T> items, String pattern) where T : FileSystemInfo, IDisposable
        {
            var filePattern = FileMatcher.Create(pattern);
            foreach (T item in items)
            {
                if (filePattern == null || filePattern.IsMatch(Path.GetFileName(item.Name)))
                {
                    yield return item;
                    continue;
                }
                item.Dispose();
            }
        }
    }
}
