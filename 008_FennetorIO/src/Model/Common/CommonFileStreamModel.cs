/*
 * Creates CommonFileStream instances that default to opening an existing file for reading while
 * sharing read and write access.
 */
using System.IO;

namespace Fennetor.IO.Model.Common
{
    public class CommonFileStreamModel : Interfaces.IFileStreamModel
    {
        public FileStream Create(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read, FileShare share = FileShare.ReadWrite)
        {
            return new CommonFileStream(path, mode, access, share);
        }
    }
}
