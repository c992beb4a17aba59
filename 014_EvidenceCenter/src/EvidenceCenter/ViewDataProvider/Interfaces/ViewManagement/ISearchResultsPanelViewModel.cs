namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the search results panel.
    /// </summary>
    public interface ISearchResultsPanelViewModel
    {
    }
}
