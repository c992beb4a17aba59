namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the connection graph panel.
    /// </summary>
    public interface IConnectionGraphPanelViewModel
    {
    }
}
