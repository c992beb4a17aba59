namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Supplies the context menu of an item list.
    /// </summary>
    public interface IContextMenuSource
    {
    }
}
