namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the MFT viewer.
    /// </summary>
    public interface IMftViewerViewModel
    {
    }
}
