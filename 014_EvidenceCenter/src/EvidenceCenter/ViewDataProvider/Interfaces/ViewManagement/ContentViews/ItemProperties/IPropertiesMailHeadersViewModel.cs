namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties
{
    /// <summary>
    /// View model of the mail headers page of the item properties.
    /// </summary>
    public interface IPropertiesMailHeadersViewModel
    {
    }
}
