namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties
{
    /// <summary>
    /// View model of the text page of the item properties.
    /// </summary>
    public interface IPropertiesTextViewModel
    {
    }
}
