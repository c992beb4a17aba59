namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the home screen.
    /// </summary>
    public interface IHomeScreenControlViewModel
    {
    }
}
