using System.IO;

namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Defaults open an existing file read-only, shared for read and write.
    /// </summary>
    public interface IFileStreamModel
    {
        /// <summary>
        /// Uses Fennetor.IO FileMode, FileAccess and FileShare, not the System.IO enums.
        /// </summary>
        FileStream Create(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read, FileShare share = FileShare.ReadWrite);
    }
}
