/// <summary>
/// A file-system node that tells a folder from a file; file nodes of an analysed source implement it
/// beside IFileNode.
/// </summary>
public interface IPathEntry
{
    bool IsDirectory();
}
