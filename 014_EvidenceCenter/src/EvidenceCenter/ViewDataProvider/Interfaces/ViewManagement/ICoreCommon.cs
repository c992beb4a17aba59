namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// Common base of the application's core managers, such as the view manager.
    /// </summary>
    public interface ICoreCommon
    {
    }
}
