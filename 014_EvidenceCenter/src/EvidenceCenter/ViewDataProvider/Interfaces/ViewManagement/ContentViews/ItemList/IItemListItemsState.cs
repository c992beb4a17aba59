namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    /// <summary>
    /// The rows, selection and checks of an item list at one moment.
    /// </summary>
    public interface IItemListItemsState
    {
    }
}
