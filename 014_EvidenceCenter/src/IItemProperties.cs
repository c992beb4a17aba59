/*
 * Describes a selected item for property display and viewers. It gives the item's text, a
 * properties object, hex-view data with a flag telling whether any exists, a file stream and file
 * type for native visualizers, and file info. IDataItemProperties separately exposes the model
 * object behind a custom type descriptor.
 */
using System.ComponentModel;
using FileStream = Fennetor.IO.FileStream;
using EvidenceCenter.DataModel.FileBrowser;

public interface IItemProperties
{
  string Text { get; }

  object Properties { get; }

  IStreamableData DataForHexView { get; }

  bool HasHexData { get; }

  /// <summary>
  /// Returns Fennetor.IO.FileStream through the alias above, not System.IO.FileStream.
  /// </summary>
  FileStream GetFileStreamForNativeVisualizer();

  string FileName { get; }

  NativelyVisualizableFileType FileType { get; }

  Fennetor.IO.FileInfo CreateFileInfo();
}

public interface IDataItemProperties : ICustomTypeDescriptor
{
  /// <summary>
  /// Browsable(false) keeps the model object out of property grids, so it is not listed among the
  /// item's properties.
  /// </summary>
  [Browsable(false)]
  IKeyAbstraction ModelObj { get; }
}
