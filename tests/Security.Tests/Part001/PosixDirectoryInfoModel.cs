using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Model;
using Fennetor.IO.Model.Common;

/// <summary>
/// Test helper: the program's common directory model lists a folder with the Windows API
/// (FindFirstFile), which Mono on Linux does not have. This model lists folders and files with
/// System.IO and is the common model in everything else, so the program's own finders and walks
/// can run over a folder a test builds.
/// </summary>
internal sealed class PosixDirectoryInfoModel : CommonDirectoryInfoModel
{
    public override DirectoryInfo Create(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0)
    {
        return new PosixDirectoryInfo(fullpath, iNumAddr, parentInumAddr);
    }

    public override DirectoryInfo CreateBypassInstanceCache(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0)
    {
        return new PosixDirectoryInfo(fullpath, iNumAddr, parentInumAddr);
    }

    private sealed class PosixDirectoryInfo : DirectoryInfo
    {
        private readonly System.IO.DirectoryInfo directory;

        public PosixDirectoryInfo(string fullpath, ulong iNumAddr, ulong parentInumAddr)
            : base(fullpath)
        {
            directory = new System.IO.DirectoryInfo(fullpath);
            NativeAddress = iNumAddr;
            NativeParentAddress = parentInumAddr;
        }

        private static System.IO.SearchOption Option(SearchOption searchOption)
        {
            return searchOption == SearchOption.AllDirectories ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
        }

        public override Fennetor.IO.Handles.FileAllocationType AllocationType => Fennetor.IO.Handles.FileAllocationType.Allocated;

        public override bool IsReparsePoint() => false;

        public override bool Exists => directory.Exists;

        public override string Name => directory.Name;

        public override DirectoryInfo Parent => directory.Parent == null ? null : DirectoryInfoModel.Create(directory.Parent.FullName);

        public override void Delete() => directory.Delete();

        public override void Dispose()
        {
        }

        public override IEnumerable<DirectoryInfo> GetDirectories(string pattern, SearchOption searchOption)
        {
            return GetDirectoriesImpl(pattern, searchOption);
        }

        public override IEnumerable<DirectoryInfo> GetDirectoriesImpl(string pattern, SearchOption searchOption)
        {
            foreach (string path in System.IO.Directory.EnumerateDirectories(FullName, string.IsNullOrEmpty(pattern) ? "*" : pattern, Option(searchOption)))
            {
                yield return DirectoryInfoModel.Create(path);
            }
        }

        public override IEnumerable<FileInfo> GetFiles(string pattern, SearchOption searchOption)
        {
            return GetFilesImpl(pattern, searchOption);
        }

        public override IEnumerable<FileInfo> GetFilesImpl(string pattern, SearchOption searchOption)
        {
            foreach (string path in System.IO.Directory.EnumerateFiles(FullName, string.IsNullOrEmpty(pattern) ? "*" : pattern, Option(searchOption)))
            {
                yield return FileInfoModel.Create(path);
            }
        }

        public override System.DateTime CreationTimeUtc { get => directory.CreationTimeUtc; protected set { } }
        public override System.DateTime LastWriteTimeUtc { get => directory.LastWriteTimeUtc; protected set { } }
        public override System.DateTime LastAccessTimeUtc { get => directory.LastAccessTimeUtc; protected set { } }
        public override System.DateTime LastFileMetadataStatusChangeUtc { get => System.DateTime.MinValue; protected set { } }
        public override System.DateTime MftCreationTimeUtc { get => System.DateTime.MinValue; protected set { } }
        public override System.DateTime MftLastWriteTimeUtc { get => System.DateTime.MinValue; protected set { } }
        public override System.DateTime MftLastAccessTimeUtc { get => System.DateTime.MinValue; protected set { } }
        public override System.DateTime MftLastFileMetadataStatusChangeUtc { get => System.DateTime.MinValue; protected set { } }
        public override System.DateTime DeletionTimeUtc { get => System.DateTime.MinValue; protected set { } }
        public override System.DateTime BackupTimeUtc { get => System.DateTime.MinValue; protected set { } }
    }
}
