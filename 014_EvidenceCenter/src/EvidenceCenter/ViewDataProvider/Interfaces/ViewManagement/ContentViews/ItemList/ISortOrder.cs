namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    /// <summary>
    /// The order in which the rows of an item list are read.
    /// </summary>
    public interface ISortOrder
    {
    }
}
