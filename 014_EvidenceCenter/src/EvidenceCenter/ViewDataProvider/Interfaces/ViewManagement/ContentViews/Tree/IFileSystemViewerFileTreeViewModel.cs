namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of the file tree of the file system viewer.
    /// </summary>
    public interface IFileSystemViewerFileTreeViewModel
    {
    }
}
