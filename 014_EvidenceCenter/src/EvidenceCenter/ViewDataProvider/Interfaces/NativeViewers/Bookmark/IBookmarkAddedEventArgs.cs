namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    /// <summary>
    /// Event data of a bookmark added in a native viewer.
    /// </summary>
    public interface IBookmarkAddedEventArgs
    {
    }
}
