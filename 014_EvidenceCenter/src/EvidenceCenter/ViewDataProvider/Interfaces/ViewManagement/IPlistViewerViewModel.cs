namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the plist viewer.
    /// </summary>
    public interface IPlistViewerViewModel
    {
    }
}
