namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the bookmarks panel.
    /// </summary>
    public interface IBookmarksPanelViewModel
    {
    }
}
