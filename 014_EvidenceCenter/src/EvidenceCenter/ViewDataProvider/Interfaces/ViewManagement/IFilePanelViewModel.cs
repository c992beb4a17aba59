namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the file panel.
    /// </summary>
    public interface IFilePanelViewModel
    {
    }
}
