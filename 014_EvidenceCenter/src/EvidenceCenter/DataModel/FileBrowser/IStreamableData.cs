/*
 * Returned by IItemProperties.DataForHexView, this exposes a file's data for viewing: its name,
 * its natively visualizable type, a read stream, a byte provider and a selected byte range given
 * by offset and length.
 */
namespace EvidenceCenter.DataModel.FileBrowser
{
  public interface IStreamableData
  {
    bool OriginalStreamReady { get; }

    string FileName { get; }

    NativelyVisualizableFileType FileType { get; }

    Fennetor.IO.FileStream OpenFileRead();

    Fennetor.IO.IByteProvider OriginalByteProvider { get; }

    long SelectionOffset { get; }

    long SelectionLength { get; }
  }
}
