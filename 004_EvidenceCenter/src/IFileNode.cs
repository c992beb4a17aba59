/// <summary>
/// A file-system node of an analysed source: its full path and its allocated and logical sizes.
/// </summary>
public interface IFileNode
{
    string FullPath2();
    ulong AllocatedSize();
    ulong LogicalSize();
}
