/*
 * Models a directory over a pluggable file system. Children are first looked up through
 * DirectoryInfoModel by native address. When that lookup yields null, the subclass enumerates them
 * with GetDirectoriesImpl and GetFilesImpl, and the protected IterateOverDirectories and
 * IterateOverFiles helpers apply a name pattern and recursion. Size and count helpers build on
 * those enumerations, walking the tree recursively and disposing every child they open.
 * Direct-child counts and the physical location are computed on first use and cached per instance,
 * while timestamps are plain fields that subclasses fill through protected setters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using Fennetor.IO.Patterns;

namespace Fennetor.IO
{
    #region DirectoryInfo

    public abstract class DirectoryInfo : FileSystemInfo, IDisposable
    {
        /// <summary>
        /// Resolved lazily by FileSystem; null until the first read or until a subclass sets it.
        /// </summary>
        private IFileSystem fs;

        /// <summary>
        /// Backing fields for the overridden time properties below; each holds default(DateTime)
        /// until a subclass assigns it through a protected setter.
        /// </summary>
        private DateTime creationTimeUtc;
        private DateTime lastWriteTimeUtc;
        private DateTime lastAccessTimeUtc;
        private DateTime lastFileMetadataStatusChangeUtc;
        private DateTime creationTimeMFTUtc;
        private DateTime lastWriteTimeMFTUtc;
        private DateTime lastAccessTimeMFTUtc;
        private DateTime lastFileMetadataStatusChangeMFTUtc;
        private DateTime recycleBinTimeUtc;
        private DateTime backupTimeeUtc;

        #region Properties

        /// <summary>
        /// -1 marks "not yet counted"; both fields are private and assigned only in SubFilesCount
        /// and SubDirsCount, so a count, once taken, is kept for the life of the instance.
        /// </summary>
        private long cachedSubFilesCount = -1; // Cached number of files in this directory.
        private long cachedSubDirsCount = -1; // Cached number of subdirectories in this directory.

        /// <summary>
        /// Empty means not resolved yet; filled on first read of PhysicalDirectoryLocation.
        /// </summary>
        private string __tempPhysicalDirLocation = string.Empty;

        public IFileSystem FileSystem
        {
            get
            {
                // Reads the field once so the null check and the return see the same value. A null
                // lookup result is stored too, so the next read tries the lookup again.
                var fileSys = fs;
                if (fileSys != null)
                    return fileSys;

                var result = Interfaces.IoModels.FileSystemCacheModel.GetFileSystem(FullName);
                fs = result;
                return result;
            }
            // Lets a subclass supply the file system up front, skipping the lookup by FullName.
            protected set => fs = value;
        }

        // File size methods

        public abstract bool IsReparsePoint();

        /// <summary>
        /// The total covers this directory's own files plus every file below it, because
        /// CalculateSubdirectoriesSize adds GetFilesSize at each level.
        /// </summary>
        public long GetSubdirectoriesSize()
        {
            return CalculateSubdirectoriesSize(this);
        }

        /// <remarks>O(N) N - directories count, in bytes</remarks>
        private static long CalculateSubdirectoriesSize(DirectoryInfo directory)
        {
            // Depth-first sum. For a directory with 10 bytes of files and one child holding 5
            // bytes, the child's call returns 5 and this call returns 5 + 10 = 15. Each child is
            // disposed once its subtree is summed.
            long size = 0;

            // Add subdirectory sizes.
            foreach (var di in directory.GetDirectories())
                using (var d = di)
                    size += CalculateSubdirectoriesSize(d);

            // Add file sizes.
            size += directory.GetFilesSize();

            return size;
        }

        public long GetFilesSize()
        {
            // Only direct files matching "*.*" are summed; each FileInfo is disposed right after
            // its Length is read.
            long size = 0;

            // Add file sizes.
            foreach (var fi in GetFiles())
                using (var f = fi)
                    size += f.Length;

            return size;
        }

        /// <summary>Count of files in this directory</summary>
        public virtual long SubFilesCount
        {
            get
            {
                // -1 signals a missing directory and is not cached, so the existence check runs on
                // every read.
                if (!Exists)
                    return -1;

                if (cachedSubFilesCount >= 0)
                    return cachedSubFilesCount;

                // Counts through GetFileNames so every FileInfo opened for the count is disposed.
                var filenames = GetFileNames();
                cachedSubFilesCount = filenames.Count();
                return cachedSubFilesCount;
            }
        }

        /// <summary>Child items count</summary>
        public long ChildrenCount
        {
            // Sums direct files and direct subdirectories, each possibly served from the
            // per-instance cache; for example, 3 files and 2 folders give 5.
            get { return Exists ? SubFilesCount + SubDirsCount : -1; }
        }

        /// <summary>
        /// Counts files only, not directories: each level adds its own SubFilesCount and recurses
        /// into every direct subdirectory, disposing it afterwards.
        /// </summary>
        private static long CalculateFileSystemEntriesCount(DirectoryInfo directory)
        {
            long count = 0;
            foreach (var di in directory.GetDirectories())
                using (var d = di)
                    count += CalculateFileSystemEntriesCount(d);
            count += directory.SubFilesCount;
            return count;
        }

        public long TotalNumberOfFiles()
        {
            return CalculateFileSystemEntriesCount(this);
        }

        public virtual long SubDirsCount
        {
            get
            {
                if (!Exists)
                    return -1;

                if (cachedSubDirsCount >= 0)
                    return cachedSubDirsCount;

                // Mirrors SubFilesCount: -1 for a missing directory, otherwise counted once
                // through GetDirectoryNames and cached.
                var dirnames = GetDirectoryNames();
                cachedSubDirsCount = dirnames.Count();
                return cachedSubDirsCount;
            }
        }



        #endregion Properties

        #region Constructor
        protected DirectoryInfo()
        {
        }

        /// <summary>
        /// Subclasses pass the full path here; the parameterless constructor does not assign
        /// FullPath.
        /// </summary>
        protected DirectoryInfo(string fullpath)
        {
            FullPath = fullpath;
        }
        #endregion Constructor;

        // Fully replacement of System.IO.DirectoryInfo

        #region FileSystemInfo Members

        public override DateTime CreationTimeUtc
        {
            get => creationTimeUtc;
            protected set => creationTimeUtc = value;
        }

        public override DateTime LastWriteTimeUtc
        {
            get => lastWriteTimeUtc;
            protected set => lastWriteTimeUtc = value;
        }

        public override DateTime LastAccessTimeUtc
        {
            get => lastAccessTimeUtc;
            protected set => lastAccessTimeUtc = value;
        }

        public override DateTime LastFileMetadataStatusChangeUtc
        {
            get => lastFileMetadataStatusChangeUtc;
            protected set => lastFileMetadataStatusChangeUtc = value;
        }

        public override DateTime MftCreationTimeUtc
        {
            get => creationTimeMFTUtc;
            protected set => creationTimeMFTUtc = value;
        }

        public override DateTime MftLastWriteTimeUtc
        {
            get => lastWriteTimeMFTUtc;
            protected set => lastWriteTimeMFTUtc = value;
        }

        public override DateTime MftLastAccessTimeUtc
        {
            get => lastAccessTimeMFTUtc;
            protected set => lastAccessTimeMFTUtc = value;
        }

        public override DateTime MftLastFileMetadataStatusChangeUtc
        {
            get => lastFileMetadataStatusChangeMFTUtc;
            protected set => lastFileMetadataStatusChangeMFTUtc = value;
        }

        public override DateTime DeletionTimeUtc
        {
            get => recycleBinTimeUtc;
            protected set => recycleBinTimeUtc = value;
        }

        public override DateTime BackupTimeUtc
        {
            get => backupTimeeUtc;
            protected set => backupTimeeUtc = value;
        }

        #endregion End of FileSystemInfo Members

        public abstract DirectoryInfo Parent { get; }

        public abstract void Dispose();

        #region Public Methods

        public IEnumerable<DirectoryInfo> GetDirectories(string searchPattern = "*")
        {
            return GetDirectories(searchPattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// A non-null result from LookupChildrenDirs wins, and only on null does the subclass
        /// enumeration in GetDirectoriesImpl run. Callers own the returned instances and are
        /// expected to dispose them.
        /// </summary>
        public virtual IEnumerable<DirectoryInfo> GetDirectories(string pattern, SearchOption searchOption)
        {
            var result = DirectoryInfoModel.LookupChildrenDirs(this, NativeAddress, pattern, searchOption);
            return result ?? GetDirectoriesImpl(pattern, searchOption);
        }

        public IEnumerable<FileInfo> GetFiles(string pattern = "*.*")
        {
            return GetFiles(pattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Same lookup-then-fallback order as GetDirectories, through LookupChildrenFiles and
        /// GetFilesImpl.
        /// </summary>
        public virtual IEnumerable<FileInfo> GetFiles(string pattern, SearchOption searchOption)
        {
            var result = DirectoryInfoModel.LookupChildrenFiles(this, NativeAddress, pattern, searchOption);
            return result ?? GetFilesImpl(pattern, searchOption);
        }

        public IEnumerable<string> GetFileNames(string pattern = "*.*")
        {
            return GetFileNames(pattern, SearchOption.TopDirectoryOnly);
        }

        public IEnumerable<string> GetFileNames(string pattern, SearchOption searchOption)
        {
            // Lazy iterator: the full name is read before yielding, and the FileInfo is disposed
            // when the consumer moves to the next item or stops enumerating.
            foreach (var file in GetFiles(pattern, searchOption))
                using (file)
                    yield return file.FullName;
        }

        public abstract IEnumerable<DirectoryInfo> GetDirectoriesImpl(string pattern, SearchOption searchOption);

        public abstract IEnumerable<FileInfo> GetFilesImpl(string pattern, SearchOption searchOption);

        public IEnumerable<string> GetDirectoryNames(string pattern = "*")
        {
            return GetDirectoryNames(pattern, SearchOption.TopDirectoryOnly);
        }

        public IEnumerable<string> GetDirectoryNames(string pattern, SearchOption searchOption)
        {
            // Same lazy pattern as GetFileNames: each directory is disposed once its name has been
            // consumed.
            foreach (var directory in GetDirectories(pattern, searchOption))
                using (directory)
                    yield return directory.FullName;
        }

        public void ForEachDirectory(Action<DirectoryInfo> action, string searchPattern = "*")
        {
            // The child is disposed as soon as action returns, so action must not keep it for
            // later use.
            foreach (var child in GetDirectories(searchPattern)) using (child)
                action(child);
        }

        public void ForEachFile(Action<FileInfo> action, string pattern = "*.*")
        {
            foreach (var child in GetFiles(pattern)) using (child)
                action(child);
        }

        /// <summary>Gets a physical location of the directory; virtual content is copied into a temporary folder.</summary>
        public string PhysicalDirectoryLocation
        {
            get
            {
                if (!string.IsNullOrEmpty(__tempPhysicalDirLocation))
                    return __tempPhysicalDirLocation;
                // For a virtual path the content is copied into a temporary folder only on the
                // first call; a non-virtual directory simply returns FullPath.
                __tempPhysicalDirLocation = Utils.IsPathVirtual(FullPath) ? DirectoryInfoModel.CopyContentIntoTheTemporaryFolder(this) : FullPath;
                return __tempPhysicalDirLocation;
            }
        }

        #endregion;

        #region Methods

        protected static IEnumerable<DirectoryInfo> IterateOverDirectories(IEnumerable<DirectoryInfo> directories, string pattern,
            SearchOption searchOption)
        {
            // Yields the directories whose name matches pattern, with a null matcher letting every
            // one through. Yielded instances pass to the caller, and non-matching ones are
            // disposed here.
            var directoryMatcher = FileMatcher.Create(pattern);
            foreach (var directory in directories)
            {
                // Strips any path part so the pattern is tested against the bare name.
                var name = Path.GetFileName(directory.Name);

                // Recursion skips deleted entries and reparse points, so their contents are not
                // walked. Descendants are yielded before their parent: for A containing B, a
                // pattern of "*" gives B, then A.
                if (searchOption == SearchOption.AllDirectories
                    && !EnumExtensions.HasFlag(directory.AllocationType, FileAllocationType.Deleted)
                    && !directory.IsReparsePoint())
                {
                    foreach (var subDirectoryInfo in directory.GetDirectories(pattern, searchOption))
                        yield return subDirectoryInfo;
                }

                // A non-matching directory has still been descended into above, so its matching
                // descendants are yielded even though it is not.
                if (directoryMatcher == null || directoryMatcher.IsMatch(name))
                {
                    yield return directory;
                }
                else
                {
                    directory.Dispose();
                }
            }
        }

        protected static IEnumerable<FileInfo> IterateOverFiles(DirectoryInfo dir, IEnumerable<FileInfo> files, string pattern,
            SearchOption searchOption)
        {
            // Direct files come first, filtered by name with non-matching ones disposed. With
            // AllDirectories, every direct subdirectory is then searched with the same pattern, so
            // a directory's files precede those of its subfolders, the reverse of
            // IterateOverDirectories.
            var fileMatcher = FileMatcher.Create(pattern);
            foreach (var fileInfo in files)
            {
                if (fileMatcher.IsMatch(fileInfo.Name))
                {
                    yield return fileInfo;
                }
                else
                {
                    fileInfo.Dispose();
                }
            }

            if (searchOption == SearchOption.AllDirectories)
            {
                // Subdirectories are listed with "*" so the file pattern does not limit which
                // folders are searched; each child is disposed after its files are exhausted.
                foreach (var child in dir.GetDirectories("*")) using (child)
                    foreach (var fileInfo in child.GetFiles(pattern, searchOption))
                        yield return fileInfo;
            }
        }

        /// <summary>
        /// Does nothing here unless a subclass overrides it.
        /// </summary>
        public virtual void MarkAsPossibleReparsePoint()
        {
        }

        #endregion End of Methods
    }
    #endregion;
}
