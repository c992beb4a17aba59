namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    /// <summary>
    /// Supplies the rows of an item list.
    /// </summary>
    public interface IItemListDataProvider
    {
    }
}
