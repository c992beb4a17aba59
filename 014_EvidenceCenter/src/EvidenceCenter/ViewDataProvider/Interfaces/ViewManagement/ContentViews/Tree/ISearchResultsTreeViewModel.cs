namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of the search results tree.
    /// </summary>
    public interface ISearchResultsTreeViewModel
    {
    }
}
