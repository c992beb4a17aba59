namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ThumbnailViewer
{
    /// <summary>
    /// The pictures a thumbnail view shows, made by the media data manager from the chosen items.
    /// </summary>
    public interface IPicturesDataSource
    {
    }
}
