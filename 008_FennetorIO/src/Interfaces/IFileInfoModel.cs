using System.IO;
using System.Linq;
using Fennetor.IO.Handles;

namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Builds FileInfo objects from paths or cache addresses.
    /// </summary>
    public interface IFileInfoModel
    {
        /// <summary>
        /// Looks up the file by partition id and native addresses only.
        /// </summary>
        FileInfo CreateFromCache(int partitionId, ulong inumAddr, ulong parentAddr);

        /// <summary>
        ///     Create a new FileInfo instance from information available separately
        /// </summary>        
        FileInfo CreateFromCache(string path, ulong inumAddr, ulong parentInumAddr, FileWalkFlagEnum walkFlag = FileWalkFlagEnum.None);

        /// <summary>
        /// Create a new FileInfo instance extended with LEF Cache information
        /// </summary>
        /// <param name="fullpath"></param>
        /// <param name="inumAddr"></param>
        /// <param name="parentInumAddr"></param>
        /// <returns></returns>
        FileInfo CreateBypassInstanceCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0, FileWalkFlagEnum walkFlags = FileWalkFlagEnum.None);

        /// <summary>
        /// Creates a flle info objectwith native addresses
        /// </summary>
        /// <param name="fullpath"></param>
        /// <param name="inumAddr"></param>
        /// <param name="parentInumAddr"></param>
        /// <param name="walkFlags"></param>
        /// <returns></returns>
        FileInfo Create(string fullpath, ulong inumAddr, ulong parentInumAddr, FileWalkFlagEnum walkFlags);

        /// <summary>
        /// Create a new FileInfo instance from a path on a target system
        /// </summary>
        /// <param name="fullpath"></param>
        /// <param name="inumAddr"></param>
        /// <param name="parentInumAddr"></param>
        /// <returns></returns>
        FileInfo CreateWithExtendedDataCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0);

        /// <summary>
        /// Returns the path of the temporary copy; extension may be null.
        /// </summary>
        string CopyContentIntoTheTemporaryFile(Stream stream, string extension = null);

        /// <summary>
        /// Copies the content of the file to a temporary file and returns its path.
        /// </summary>
        string CopyContentIntoTheTemporaryFile(IFileInfo fileInfo);

        /// <summary>
        /// Drops the cached copies of file content.
        /// </summary>
        void DropContentCache();
    }
}
