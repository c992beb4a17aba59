namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the SQLite viewer.
    /// </summary>
    public interface ISqliteViewerViewModel
    {
    }
}
