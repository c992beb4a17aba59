using System.Collections.Generic;
using System.IO;

namespace Fennetor.IO.Model
{
	/// <summary>
	/// Provides static methods for the creation or disposing of the <see cref="IDirectoryInfo"/> and associated objects
	/// </summary>
	public static class DirectoryInfoModel
	{
		/// <summary>
		/// Creates an <see cref="IDirectoryInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the directory to create the <see cref="IDirectoryInfo"/> object to represent.</param>
		/// <param name="iNumAddr">Inode number or record number for a directory entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a directory entry described by <paramref name="fullpath"/>.</param>
		/// <returns><see cref="IDirectoryInfo"/> object.</returns>
		/// <remarks>
		/// If <paramref name="fullpath"/> is valid and was already used to create an instance,
		/// that instance will still be acquired from the cache.
		/// </remarks>
		public static DirectoryInfo Create(string fullpath, ulong iNumAddr = 0u, ulong parentInumAddr = 0u)
		{
			// Every static method here forwards to the directory model registered in IoModels, so
			// the behaviour depends on the model in use.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.Create(fullpath, iNumAddr, parentInumAddr);
		}

		/// <summary>
		/// Creates an independent instance of a <see cref="IDirectoryInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the directory to create the <see cref="IDirectoryInfo"/> object to represent.</param>
		/// <param name="iNumAddr">Inode number or record number for a directory entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a directory entry described by <paramref name="fullpath"/>.</param>
		/// <returns><see cref="IDirectoryInfo"/> object.</returns>
		/// <remarks>
		/// If <paramref name="fullpath"/> is valid and was already used to create an instance,
		/// that instance will still be acquired from the cache.
		/// </remarks>
		public static DirectoryInfo CreateBypassInstanceCache(string fullpath, ulong iNumAddr = 0u, ulong parentInumAddr = 0u)
		{
			// Forwards to the registered model; whether a new instance is really independent is up
			// to that model.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.CreateBypassInstanceCache(fullpath, iNumAddr, parentInumAddr);
		}

		/// <summary>
		/// Performs directory lookup for a children directories.
		/// </summary>
		/// <param name="dir">Directory to lookup directories in.</param>
		/// <param name="nativeAddress">Native inode number or record number of a directory to looikup in. If inode number is not known, it can be zero.
		/// In this case, it will be found while lookup.</param>
		/// <param name="pattern">Search pattern.</param>
		/// <param name="searchOption">Search option.</param>
		/// <returns> Directories for a given search criteria.</returns>
		public static IEnumerable<DirectoryInfo> LookupChildrenDirs(DirectoryInfo dir, ulong nativeAddress, string pattern, SearchOption searchOption)
		{
			// A zero native address is allowed and is resolved during the lookup itself.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.LookupChildrenDirs(dir, nativeAddress, pattern, searchOption);
		}

		/// <summary>
		/// Performs directory lookup for a children files.
		/// </summary>
		/// <param name="dir">Directory to lookup files in.</param>
		/// <param name="nativeAddress">Native inode number or record number of a directory to looikup in. If inode number is not known, it can be zero.
		/// In this case, it will be found while lookup.</param>
		/// <param name="pattern">Search pattern.</param>
		/// <param name="searchOption">Search option.</param>
		/// <returns>Files for a given search criteria.</returns>
		public static IEnumerable<FileInfo> LookupChildrenFiles(DirectoryInfo dir, ulong nativeAddress, string pattern, SearchOption searchOption)
		{
			// Same forwarding as the directory lookup, returning files instead of directories.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.LookupChildrenFiles(dir, nativeAddress, pattern, searchOption);
		}

		/// <summary>
		/// Elevate directory object
		/// </summary>
		/// <param name="path">Path in question.</param>
		/// <returns>True if directory was elevated, otherwise false.</returns>
		public static bool ElevatePrivileges(string path)
		{
			// The result only reports whether the registered model elevated the directory; failure
			// is signalled by false, not an exception.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.ElevatePrivileges(path);
		}

		/// <summary>
		/// Check modification rigths of the given directory.
		/// </summary>
		/// <param name="path">Path in question.</param>
		/// <returns>True if modification allowed, otherwise false.</returns>
		public static bool IsModifyAllowed(string path)
		{
			// Only checks rights through the registered model and changes nothing.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.IsModifyAllowed(path);
		}

		/// <summary>
		/// Returns a temporary directory that stores the contents of the <see cref="IDirectoryInfo"/>.
		/// </summary>
		/// <remarks>Works only with files related to the current file file system. </remarks>
		/// <param name="dir">Instance of the directory to distill contents from.</param>
		/// <returns>String representation of the temporary directory's location.</returns>
		public static string CopyContentIntoTheTemporaryFolder(DirectoryInfo dir)
		{
			// The registered model may not support this; the common model throws
			// NotSupportedException.
			return Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.CopyContentIntoTheTemporaryFolder(dir);
		}

		/// <summary>
		/// Closes the file system related components.
		/// </summary>
		public static void ShutDown()
		{
			// After shutdown, further calls depend on whether the registered model can still serve
			// them.
			Fennetor.IO.Interfaces.IoModels.DirectoryInfoModel.ShutDown();
		}
	}
}
