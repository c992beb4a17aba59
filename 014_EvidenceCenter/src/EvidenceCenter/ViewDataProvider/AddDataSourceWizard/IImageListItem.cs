/*
 * A list item with a settable display name and service image string.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IImageListItem
    {
        string DisplayName { get; set; }
        string ServiceImage { get; set; }
    }
}
