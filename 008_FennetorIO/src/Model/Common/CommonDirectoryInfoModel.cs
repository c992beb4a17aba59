using System.IO;

namespace Fennetor.IO.Model.Common
{
	/// <summary>
	/// Provides a common case implementation of <see cref="IDirectoryInfo"/> methods generation.
	/// </summary>
	public class CommonDirectoryInfoModel : BaseDirectoryInfoModel
	{
		/// <summary>
		/// Creates an <see cref="IDirectoryInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the directory to create the <see cref="IDirectoryInfo" /> object to represent.</param>
			/// <param name="iNumAddr">Inode number or record number for a directory entry described by <paramref name="fullpath"/>.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a directory entry described by <paramref name="fullpath"/>.</param>
		/// <returns><see cref="IDirectoryInfo"/> object.</returns>
		/// <remarks>
		/// If <paramref name="fullpath"/> is valid and was already used to create an instance,
		/// that instance will still be acquired from the cache.
		/// </remarks>
		public override DirectoryInfo Create(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0)
		{
			// No instance cache is consulted here, so this behaves the same as the bypass variant.
			return new CommonDirectoryInfo(fullpath, iNumAddr, parentInumAddr);
		}

		/// <summary>
		/// Creates an independent instance of a <see cref="IDirectoryInfo"/> object with the specified path.
		/// </summary>
		/// <param name="fullpath">Full path to the directory to create the <see cref="IDirectoryInfo" /> object to represent.</param>
		/// <param name="iNumAddr">Inode number or record number for a directory entry described by <paramref name="fullpath" />.</param>
		/// <param name="parentInumAddr">Parent directory inode number or record number for a directory entry described by <paramref name="fullpath" />.</param>
		/// <returns><see cref="IDirectoryInfo" /> object.</returns>
		/// <remarks>
		/// If <paramref name="fullpath"/> is valid and was already used to create an instance,
		/// that instance will still be acquired from the cache.
		/// </remarks>
		public override DirectoryInfo CreateBypassInstanceCache(string fullpath, ulong iNumAddr = 0, ulong parentInumAddr = 0)
		{
			// Identical to Create in this model: every call builds a new directory object.
			return new CommonDirectoryInfo(fullpath, iNumAddr, parentInumAddr);
		}

		/// <summary>
		/// Copying directory contents is not supported by this model.
		/// </summary>
		/// <param name="dir">The directory object to distill from.</param>
		/// <returns>Never returns.</returns>
		public override string CopyContentIntoTheTemporaryFolder(DirectoryInfo dir)
		{
			// Always throws, so callers of the static wrapper must expect this when this model is
			// in use.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Shutdowns any objects required to be shut down.
		/// </summary>
		public override void ShutDown()
		{
			// do nothing
		}
	}
}
