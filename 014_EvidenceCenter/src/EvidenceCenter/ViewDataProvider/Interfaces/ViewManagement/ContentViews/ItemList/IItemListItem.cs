namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    /// <summary>
    /// One row of an item list.
    /// </summary>
    public interface IItemListItem
    {
    }
}
