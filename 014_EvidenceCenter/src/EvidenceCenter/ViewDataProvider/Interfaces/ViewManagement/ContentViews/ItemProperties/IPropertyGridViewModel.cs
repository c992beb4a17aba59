namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties
{
    /// <summary>
    /// View model of the property grid of the item properties.
    /// </summary>
    public interface IPropertyGridViewModel
    {
    }
}
