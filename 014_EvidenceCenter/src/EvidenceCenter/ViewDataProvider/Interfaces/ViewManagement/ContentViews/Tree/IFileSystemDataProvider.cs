namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// Supplies the entries of the file tree.
    /// </summary>
    public interface IFileSystemDataProvider
    {
    }
}
