namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of a tree panel (structure, files, bookmarks, ...).
    /// </summary>
    public interface IBaseTreeViewModel
    {
    }
}
