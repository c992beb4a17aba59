namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// One row of an item list.
    /// </summary>
    public interface IItemListItem
    {
    }
}
