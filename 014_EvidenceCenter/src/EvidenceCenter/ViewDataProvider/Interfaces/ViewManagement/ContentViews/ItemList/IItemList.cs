namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    /// <summary>
    /// An item list view, as seen by its context menu host.
    /// </summary>
    public interface IItemList
    {
    }
}
