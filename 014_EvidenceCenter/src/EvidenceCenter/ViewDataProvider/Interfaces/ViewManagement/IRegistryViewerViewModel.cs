namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the registry viewer.
    /// </summary>
    public interface IRegistryViewerViewModel
    {
    }
}
