using System.IO;
using Fennetor.IO.Handles;

namespace Fennetor.IO.Model
{
	/// <summary>
	/// Provides a set of write static methods for the create or dispose <see cref="IFileInfo"/> objects and associated objects.
	/// </summary>
	public class FileInfoModel
	{
		/// <summary>
		/// Creates the specified file with the extended data
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo"/> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <returns><see cref="IFileInfo" /> object.</returns>
		public static FileInfo CreateWithExtendedDataCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0)
		{
			// Forwards to the registered file model, which decides whether extended data is
			// available.
			return Fennetor.IO.Interfaces.IoModels.FileInfoModel.CreateWithExtendedDataCache(fullpath, inumAddr, parentInumAddr);
		}

		/// <summary>
		/// Creates an <see cref="IFileInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo"/> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="walkFlags">Walk flags to store for a newly created instance.</param>
		/// <returns><see cref="IFileInfo"/> object.</returns>
		public static FileInfo Create(string fullpath, ulong inumAddr, ulong parentInumAddr, FileWalkFlagEnum walkFlags)
		{
			return Fennetor.IO.Interfaces.IoModels.FileInfoModel.Create(fullpath, inumAddr, parentInumAddr, walkFlags);
		}

		/// <summary>
		/// Creates the independent instance of a <see cref="IFileInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo"/> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="walkFlags">Walk flags to store for a newly created instance.</param>
		/// <returns><see cref="IFileInfo"/> object.</returns>
		public static FileInfo CreateBypassInstanceCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0,
			FileWalkFlagEnum walkFlags = FileWalkFlagEnum.None)
		{
			// Default zero addresses and the None flag are forwarded unchanged.
			return Fennetor.IO.Interfaces.IoModels.FileInfoModel.CreateBypassInstanceCache(fullpath, inumAddr, parentInumAddr, walkFlags);
		}

		/// <summary>
		/// Creates the file info from cache.
		/// </summary>
		/// <param name="partitionId">The partition unique identifier.</param>
		/// <param name="inumAddr">The inum addr.</param>
		/// <param name="parentAddr">The parent addr.</param>
		/// <returns>Instance of the file</returns>
		public static FileInfo CreateFromCache(int partitionId, ulong inumAddr, ulong parentAddr)
		{
			return Fennetor.IO.Interfaces.IoModels.FileInfoModel.CreateFromCache(partitionId, inumAddr, parentAddr);
		}

		/// <summary>
		/// Creates the specified file info.
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo" /> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath" />.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath" />.</param>
		/// <returns> <see cref="IFileInfo" /> object.</returns>
		public static FileInfo Create(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0)
		{
			// Shorthand that always uses the None walk flag.
			return Create(fullpath, inumAddr, parentInumAddr, FileWalkFlagEnum.None);
		}

		/// <summary>
		/// Determines whether the specified file1 is equal.
		/// </summary>
		/// <param name="file1">The file1.</param>
		/// <param name="file2">The file2.</param>
		/// <returns>True if equal, otherwise false.</returns>
		public static bool Equals(FileInfo file1, FileInfo file2)
		{
			// Covers the case of both being null, which counts as equal.
			if (ReferenceEquals(file1, file2))
			{
				return true;
			}

			if (file1 == null || file2 == null)
			{
				return false;
			}

			// Comparison is ordinal and case-sensitive, so paths differing only in case are
			// unequal.
			if (!string.Equals(file1.FullName, file2.FullName))
			{
				return false;
			}

			// Carved files need more than a matching name; if only one side is carved, the cast
			// gives null on the other side and the carved comparison decides.
			if (file1 is CarvedFileInfo || file2 is CarvedFileInfo)
			{
				return CarvedFileInfo.Equals(file1 as CarvedFileInfo, file2 as CarvedFileInfo);
			}

			// Non-carved files with the same full name are treated as equal regardless of address
			// or walk flags.
			return true;
		}

		/// <summary>
		/// Returns a temporary file that stores the contents of the <see cref="IFileInfo"/>.
		/// </summary>
		/// <param name="fileInfo"><see cref="IFileInfo"/> instance to copy content from.</param>
		/// <returns>String representation of the temporary file's location.</returns>
		public static string CopyContentIntoTheTemporaryFile(IFileInfo fileInfo)
		{
			// Repeated calls for a file with the same full name return the same cached temporary
			// path until the cache is dropped.
			return Fennetor.IO.Interfaces.IoModels.FileInfoModel.CopyContentIntoTheTemporaryFile(fileInfo);
		}

		/// <summary>
		/// Disposes the file content cache.
		/// </summary>
		public static void DropContentCache()
		{
			Fennetor.IO.Interfaces.IoModels.FileInfoModel.DropContentCache();
		}

		/// <summary>
		/// Copies the stream to a temporary file and returns the temporary file's location.
		/// </summary>
		/// <param name="stream">Stream instance to copy content from.</param>
		/// <param name="extension">Optional file extension.</param>
		/// <returns>String representation of the temporary file's location.</returns>
		public static string CopyContentIntoTheTemporaryFile(Stream stream, string extension = null)
		{
			// Stream copies are not cached, so each call creates a new temporary file.
			return Fennetor.IO.Interfaces.IoModels.FileInfoModel.CopyContentIntoTheTemporaryFile(stream, extension);
		}
	}
}
