/*
 * Builds a hex viewer bookmark controller from the two sides of hex bookmarking, the bookmarkable
 * native viewer and the bookmarking viewer.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    public interface INativeViewerBookmarkControllerProvider
    {
        IHexViewerBookmarkController GetControllerForHexViewer(
            IBookmarkableNativeViewer<IHexViewerBookmark> bookmarkableNativeViewer,
            IBookmarkingViewer<IHexViewerBookmark> bookmarkingViewer);
    }
}
