/// <summary>
/// An entry shown by the file system viewer (a disk, folder or cloud root).
/// </summary>
public interface IFileSystemEntry
{
}
