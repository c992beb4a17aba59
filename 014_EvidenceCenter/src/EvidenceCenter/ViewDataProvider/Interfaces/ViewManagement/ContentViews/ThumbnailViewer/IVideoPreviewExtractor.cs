namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ThumbnailViewer
{
    /// <summary>
    /// Takes preview frames out of videos for the thumbnail view.
    /// </summary>
    public interface IVideoPreviewExtractor
    {
    }
}
