/*
 * Forwards FileStream creation to the IoModels implementation with default mode, access and share.
 */
using Fennetor.IO.Interfaces;
using System.IO;

namespace Fennetor.IO
{
    public static class FileStreamModel
    {
        /// <summary>
        /// Defaults open an existing file read-only, sharing read and write access.
        /// </summary>
        public static FileStream Create(string path, FileMode mode= FileMode.Open, FileAccess access=FileAccess.Read, FileShare share= FileShare.ReadWrite) {
            return Interfaces.IoModels.FileStreamModel.Create(path, mode, access, share);
        }
    }
}
