namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of the bookmarks tree.
    /// </summary>
    public interface IBookmarksTreeViewModel
    {
    }
}
