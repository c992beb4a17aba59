namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    /// <summary>
    /// A bookmark set inside a native viewer (a byte range or record).
    /// </summary>
    public interface INativeViewerBookmark
    {
    }
}
