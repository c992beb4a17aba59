namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the timeline panel.
    /// </summary>
    public interface ITimelinePanelViewModel
    {
    }
}
