/*
 * Builds file info objects and copies stream content into temporary files. Every factory method
 * delegates to Create, which constructs a CommonFileInfo from the path and both addresses. The
 * temporary-file helpers copy a stream to a generated temp path and return that path without
 * deleting the file.
 */
namespace Fennetor.IO.Model.Common
{
    public partial class CommonFileInfoModel : Interfaces.IFileInfoModel
    {
        public FileInfo CreateFromCache(string path, ulong inumAddr, ulong parentInumAddr, Handles.FileWalkFlagEnum walkFlag = Handles.FileWalkFlagEnum.None)
        {
            return this.Create(path, inumAddr, parentInumAddr, walkFlag);
        }

        public FileInfo CreateBypassInstanceCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0, Handles.FileWalkFlagEnum walkFlags = Handles.FileWalkFlagEnum.None)
        {
            return this.Create(fullpath, inumAddr, parentInumAddr, walkFlags);
        }

        /// <summary>
        /// walkFlags is accepted here but not passed to the constructor.
        /// </summary>
        public FileInfo Create(string fullpath, ulong inumAddr, ulong parentInumAddr, Handles.FileWalkFlagEnum walkFlags)
        {
            return new CommonFileInfo(fullpath, inumAddr, parentInumAddr);
        }

        public FileInfo CreateWithExtendedDataCache(string fullpath, ulong inumAddr = 0, ulong parentInumAddr = 0)
        {
            return this.Create(fullpath, inumAddr, parentInumAddr, Handles.FileWalkFlagEnum.None);
        }
        public string CopyContentIntoTheTemporaryFile(System.IO.Stream stream, string extension = null)
        {
            string filename = System.IO.Path.GetTempFileName();
            // A non-empty extension is appended to the generated name. For example, tmpA.tmp with
            // ".bin" becomes tmpA.tmp.bin, while a null or empty extension keeps the name
            // unchanged.
            if (!string.IsNullOrEmpty(extension))
            {
                filename += extension;
            }
            File.Copy(stream, filename, true, null);
            return filename;
        }

        public string CopyContentIntoTheTemporaryFile(IFileInfo fileInfo)
        {
            string filename = null;
            // The using block disposes the read stream after the copy returns, including when it
            // throws.
            using (var stream = fileInfo.OpenRead()) 
            {
                filename = CopyContentIntoTheTemporaryFile(stream);
            }
            return filename;
        }

        public void DropContentCache()
        {
        }
    }
}
