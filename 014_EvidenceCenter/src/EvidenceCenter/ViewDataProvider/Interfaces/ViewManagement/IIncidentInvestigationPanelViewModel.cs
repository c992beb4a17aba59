namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the incident investigation panel.
    /// </summary>
    public interface IIncidentInvestigationPanelViewModel
    {
    }
}
