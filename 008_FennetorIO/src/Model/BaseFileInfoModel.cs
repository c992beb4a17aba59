using System.Collections.Concurrent;
using System.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Interfaces;

namespace Fennetor.IO.Model
{
	/// <summary>
	/// Provides an initial implementation for methods that create or copy <see cref="IFileInfo"/> objects.
	/// </summary>
	public abstract class BaseFileInfoModel : IFileInfoModel
	{
		/// <summary>
		/// Temporary file locations holding copied content, keyed by the full name of the source file.
		/// </summary>
		private static readonly ConcurrentDictionary<string, string> contentCache;

		/// <summary>
		/// Creates an <see cref="IFileInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo"/> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="walkFlags">Walk flags to store for a newly created instance.</param>
		/// <returns><see cref="IFileInfo"/> object.</returns>
		public abstract FileInfo Create(string fullpath, ulong inumAddr, ulong parentInumAddr, FileWalkFlagEnum walkFlags);

		/// <summary>
		/// Creates an independent instance of a <see cref="IFileInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo"/> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="walkFlags">Walk flags to store for a newly created instance.</param>
		/// <returns><see cref="IFileInfo"/> object.</returns>
		/// <remarks>
		/// If <paramref name="fullpath"/> is valid and was already used to create an instance,
		/// that instance will still be acquired from the cache.
		/// </remarks>
		public abstract FileInfo CreateBypassInstanceCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0, FileWalkFlagEnum walkFlags = FileWalkFlagEnum.None);

		/// <summary>
		/// Creates an <see cref="IFileInfo"/> object with the specified path along with the extended data.
		/// </summary>
		/// <param name="fullpath">Full path to the file to create the <see cref="IFileInfo"/> object to represent.</param>
		/// <param name="inumAddr">Inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a file entry described by <paramref name="fullpath"/>.</param>
		/// <returns><see cref="IFileInfo"/> object.</returns>
		/// <remarks>
		/// This method is intended to be used in cases when additional information for a <see cref="IFileInfo"/> object
		/// is required. Some modules are able to supply it.
		/// </remarks>
		public abstract FileInfo CreateWithExtendedDataCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0);

		/// <summary>
		/// Creates an <see cref="IFileInfo"/> object from the cache. 
		/// </summary>
		/// <param name="path">Full path used to search in the system cache.</param>
		/// <param name="inumAddr">Inode number or record number used to search in the system cache.</param>
		/// <param name="parentInumAddr">Parent inode number or record number used to search in the system cache.</param>
		/// <param name="walkFlag">Optional parameter used to found the specific instance of the <see cref="IFileInfo"/> object in the system cache.</param>
		/// <returns><see cref="IFileInfo"/> object if the file founds otherwise NULL value.</returns>
		public FileInfo CreateFromCache(string path, ulong inumAddr, ulong parentInumAddr, FileWalkFlagEnum walkFlag = FileWalkFlagEnum.None)
		{
			// A path that belongs to no cached file system yields null here rather than an
			// exception, so callers must check the result.
			IFileSystem fs = Cache.FileSystemCacheHelper.GetFileSystem(path);

			// The file system found for the path is passed along with the walk flag, so the lookup
			// is scoped to that file system.
			return fs == null
				? null
				: Cache.FileSystemCacheHelper.GetFile(path, inumAddr, parentInumAddr, new Cache.FileInfoDtoParams(fs, walkFlag));
		}

		/// <summary>
		/// Creates an <see cref="IFileInfo"/> object from the cache.
		/// </summary>
		/// <param name="partitionId">Partition unique identifier.</param>
		/// <param name="inumAddr">Inode number or record number used to search in the system cache.</param>
		/// <param name="parentInumAddr">Parent inode number or record number used to search in the system cache.</param>
		/// <returns><see cref="IFileInfo"/> object if the file founds otherwise NULL value.</returns>
		public FileInfo CreateFromCache(int partitionId, ulong inumAddr, ulong parentInumAddr)
		{
			// Lookup by partition id skips path resolution entirely; an unknown id gives null.
			IFileSystem fs = Interfaces.IoModels.FileSystemCacheModel.GetFileSystemByPartitionId(partitionId);

			// An empty path is passed because the entry is identified only by the inode and parent
			// numbers within the partition's file system.
			return fs == null
				? null
				: Cache.FileSystemCacheHelper.GetFile(string.Empty, inumAddr, parentInumAddr, new Cache.FileInfoDtoParams(fs, FileWalkFlagEnum.None));
		}

		/// <summary>
		/// A file with a null or empty full name is never found in the content cache, so its
		/// content is copied again on every call.
		/// </summary>
		private static bool TryGetCachedContent(IFileInfo fileInfo, out string tempFile)
		{
			string file = fileInfo.FullName;
			if (string.IsNullOrEmpty(file))
			{
				tempFile = string.Empty;
				return false;
			}

			// Keys are compared as exact strings, so two spellings of the same path produce two
			// separate temporary copies.
			return contentCache.TryGetValue(file, out tempFile);
		}

		/// <summary>
		/// Returns false when the name is empty or another thread already stored a copy for the
		/// same name; in that case the new temporary file stays on disk but is not remembered.
		/// </summary>
		private static bool TryAddCachedContent(IFileInfo fileInfo, string tempFile)
		{
			string file = fileInfo.FullName;
			return !string.IsNullOrEmpty(file) && contentCache.TryAdd(file, tempFile);
		}

		/// <summary>
		/// Returns a temporary file that stores the contents of the <see cref="IFileInfo"/>.
		/// </summary>
		/// <param name="fileInfo"><see cref="IFileInfo"/> instance to copy content from.</param>
		/// <returns>String representation of the temporary file's location.</returns>
		public string CopyContentIntoTheTemporaryFile(IFileInfo fileInfo)
		{
			string text;
			// Reuse an earlier copy when one exists, so repeated calls for the same file return
			// the same temporary path.
			if (TryGetCachedContent(fileInfo, out text))
			{
				return text;
			}

			// The stream is disposed when the block ends, whether the copy succeeds or throws.
			using (FileStream stream = fileInfo.OpenRead())
			{
				// A null stream means the content could not be opened, which is reported as a
				// missing file named after the source.
				if (stream == null)
				{
					throw new FileNotFoundException(fileInfo.FullName);
				}

				text = CopyContentIntoTheTemporaryFile(stream);
				// The result of adding is ignored; if another thread cached a copy first, this
				// call still returns its own copy, and later calls get the other one.
				TryAddCachedContent(fileInfo, text);
				return text;
			}
		}

		/// <summary>
		/// Method to clean up cache after content usage. 
		/// </summary>
		public void DropContentCache()
		{
			// Each name mapping is removed and the temporary file it points to is deleted; a file
			// that cannot be deleted right now is left on disk.
			foreach (string key in contentCache.Keys)
			{
				string tempFile;
				if (contentCache.TryRemove(key, out tempFile) && !string.IsNullOrEmpty(tempFile))
				{
					try
					{
						global::System.IO.File.Delete(tempFile);
					}
					catch (global::System.IO.IOException)
					{
					}
					catch (global::System.UnauthorizedAccessException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Copies the stream to a temporary file and returns the temporary file's location.
		/// </summary>
		/// <param name="stream">Stream used in the copying process.</param>
		/// <param name="extension">Optional file extension.</param>
		/// <returns>String representation of the temporary file's location.</returns>
		public string CopyContentIntoTheTemporaryFile(Stream stream, string extension = null)
		{
			// A fresh temporary name is made for every call, so copies made straight from a stream
			// are never shared or cached.
			string tempFileName = Path.GetTempFileName(extension);
			File.Copy(stream, tempFileName, false, null);
			return tempFileName;
		}

		/// <summary>
		/// The cache is static, so every model instance and every thread shares the same
		/// name-to-copy mapping.
		/// </summary>
		static BaseFileInfoModel()
		{
			contentCache = new ConcurrentDictionary<string, string>();
		}
	}
}
