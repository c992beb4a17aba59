namespace Fennetor.Core.Model.Interfaces.FileSystem.Filter
{
    /// <summary>
    /// A filter applied to the entries of a file system tree.
    /// </summary>
    public interface IFileSystemFilter
    {
    }
}
