/*
 * An image list item with an untyped Tag for attaching any object.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ITaggedImageListItem : IImageListItem
    {
        object Tag { get; set; }
    }
}
