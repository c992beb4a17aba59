namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of the file tree that shows folders only.
    /// </summary>
    public interface IFoldersOnlyFileTreeViewModel
    {
    }
}
