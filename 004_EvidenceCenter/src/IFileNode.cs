/// <summary>
/// A file-system node of an analysed source: its full path, its allocated and logical sizes, and
/// its own and its parent folder's native addresses.
/// </summary>
public interface IFileNode
{
    string FullPath2();
    ulong AllocatedSize();
    ulong LogicalSize();
    ulong NativeAddress();
    ulong NativeParentAddress();
}
