namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    /// <summary>
    /// Event data of a bookmark changed in a native viewer.
    /// </summary>
    public interface IBookmarkUpdatedEventArgs
    {
    }
}
