namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties
{
    /// <summary>
    /// View model of the thumbnail page of the item properties.
    /// </summary>
    public interface IPropertiesThumbnailViewModel
    {
    }
}
