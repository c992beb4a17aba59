namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties
{
    /// <summary>
    /// View model of the hex page of the item properties.
    /// </summary>
    public interface IPropertiesHexViewModel
    {
    }
}
