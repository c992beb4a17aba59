namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    /// <summary>
    /// Keeps the bookmarks of the hex viewer in step with the case.
    /// </summary>
    public interface IHexViewerBookmarkController
    {
    }
}
