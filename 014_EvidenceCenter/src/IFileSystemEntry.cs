/// <summary>
/// An entry shown by the file system viewer (a disk, folder or cloud root).
/// </summary>
public interface IFileSystemEntry
{
  /// <summary>
  /// The partition the entry lies on.
  /// </summary>
  IPartition Partition { get; }

  /// <summary>
  /// The file or folder itself; null for an entry that is neither (a disk or a cloud root).
  /// </summary>
  Fennetor.IO.FileSystemInfo FileSystemInfo { get; }
}
