namespace Fennetor.IO.Model.Common
{
    public partial class CommonFileInfoModel
    {
        public FileInfo CreateFromCache(int partitionId, ulong inumAddr, ulong parentInumAddr)
        {
            // An unknown partition id gives null; the entry is found by its addresses alone.
            IFileSystem fs = Interfaces.IoModels.FileSystemCacheModel.GetFileSystemByPartitionId(partitionId);
            return fs == null
                ? null
                : Cache.FileSystemCacheHelper.GetFile(string.Empty, inumAddr, parentInumAddr, new Cache.FileInfoDtoParams(fs, Handles.FileWalkFlagEnum.None));
        }

        public string CopyContentIntoTheTemporaryFile(Stream stream, string extension = null)
        {
            return CopyContentIntoTheTemporaryFile((System.IO.Stream)stream, extension);
        }
    }
}
