namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// Runs the background loading of the file tree.
    /// </summary>
    public interface IFileTreeTaskManager
    {
    }
}
