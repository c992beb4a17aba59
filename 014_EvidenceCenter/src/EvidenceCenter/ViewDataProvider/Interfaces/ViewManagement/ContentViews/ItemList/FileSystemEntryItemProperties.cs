 /*
  * Wraps a file-system entry for the item list, exposing its partition and building a file info
  * from it. The base is given an empty string, the passed properties and the hex-view data.
  */
 using EvidenceCenter.DataModel.FileBrowser;
using EvidenceCenter.Forms.MainForm;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    public sealed class FileSystemEntryItemProperties : ItemListItemProperties
    {
        private readonly IFileSystemEntry _fileSystemEntry;

        public IPartition Partition => _fileSystemEntry.Partition;

        public FileSystemEntryItemProperties(
            IDataItemProperties props,
            IFileSystemEntry fileSystemEntry,
            IStreamableData dataForHexView)
            : base(string.Empty, props, dataForHexView)
        {
            _fileSystemEntry = fileSystemEntry;
        }

        public override Fennetor.IO.FileInfo CreateFileInfo()
        {
            // A null entry or a FileSystemInfo that is not a file returns null; otherwise only
            // FullName is kept, with both numeric arguments zero.
            if (_fileSystemEntry?.FileSystemInfo is Fennetor.IO.FileInfo file)
                return Fennetor.IO.Model.FileInfoModel.Create(file.FullName, 0, 0);

            return null;
        }
    }
}
