namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the web cache viewer.
    /// </summary>
    public interface IWebCacheViewModel
    {
    }
}
