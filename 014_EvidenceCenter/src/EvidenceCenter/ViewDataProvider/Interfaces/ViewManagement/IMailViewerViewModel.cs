namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the mail viewer.
    /// </summary>
    public interface IMailViewerViewModel
    {
    }
}
