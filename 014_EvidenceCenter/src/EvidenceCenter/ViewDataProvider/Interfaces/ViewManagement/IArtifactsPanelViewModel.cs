namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the case tree (artifacts) panel.
    /// </summary>
    public interface IArtifactsPanelViewModel
    {
    }
}
