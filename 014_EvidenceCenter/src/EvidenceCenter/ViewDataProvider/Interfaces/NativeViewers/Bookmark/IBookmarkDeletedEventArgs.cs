namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    /// <summary>
    /// Event data of a bookmark deleted in a native viewer.
    /// </summary>
    public interface IBookmarkDeletedEventArgs
    {
    }
}
