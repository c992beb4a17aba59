namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of the incident investigation tree.
    /// </summary>
    public interface IIncidentInvestigationTreeViewModel
    {
    }
}
