using System.Collections.Generic;
using System.IO;

namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Builds DirectoryInfo objects, with native addresses where they are known.
    /// </summary>
    public interface IDirectoryInfoModel
    {
        /// <summary>
        /// An address of 0 means not known.
        /// </summary>
        DirectoryInfo Create(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0);

        /// <summary>
        /// Builds the directory from stored cache addresses instead of parsing again.
        /// </summary>
        DirectoryInfo CreateFromCache(string path, ulong addr, ulong parentAddr);

        /// <summary>
        /// Always creates a new instance, bypassing the instance cache.
        /// </summary>
        DirectoryInfo CreateBypassInstanceCache(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0);

        /// <summary>
        /// The native address identifies the parent; searchOption controls whether the lookup
        /// recurses.
        /// </summary>
        IEnumerable<DirectoryInfo> LookupChildrenDirs(DirectoryInfo dir, ulong nativeAddress, string pattern,
            SearchOption searchOption);

        /// <summary>
        /// Same rules as LookupChildrenDirs, but returns files.
        /// </summary>
        IEnumerable<FileInfo> LookupChildrenFiles(DirectoryInfo dir, ulong nativeAddress, string pattern,
            SearchOption searchOption);

        /// <summary>
        /// Raises user privileges to allow file removal.
        /// May request UAC confirmation if application is not run with administrator privileges.
        /// </summary>
        /// <param name="path"></param>
        /// <returns>True if privileges were elevated successfully, false otherwise.</returns>
        bool ElevatePrivileges(string path);

        /// <summary>
        /// Return True, if path is writable.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        bool IsModifyAllowed(string path);

        /// <summary>
        /// Copies all of the child files of a directory into a folder in the LEF Tmp folder
        /// </summary>
        /// <returns></returns>
        string CopyContentIntoTheTemporaryFolder(DirectoryInfo dir);

        /// <summary>
        /// Should be called when the program is exiting, to ensure permission elevation is reset, shadow
        /// and raw drives are unmounted, etc.
        /// </summary>
        void ShutDown();
    }
}
