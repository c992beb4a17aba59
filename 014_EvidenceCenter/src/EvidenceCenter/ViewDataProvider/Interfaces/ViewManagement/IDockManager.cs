namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// Lays out the docked panels of the main view; the view factory makes one for each main view.
    /// </summary>
    public interface IDockManager
    {
    }
}
