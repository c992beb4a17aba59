namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// A panel that shows an item list.
    /// </summary>
    public interface IPanelWithItemList
    {
    }
}
