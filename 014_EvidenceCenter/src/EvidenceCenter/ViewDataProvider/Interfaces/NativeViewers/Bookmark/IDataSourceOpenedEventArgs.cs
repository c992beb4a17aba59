namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    /// <summary>
    /// Event data of a data source opened in a bookmarking viewer.
    /// </summary>
    public interface IDataSourceOpenedEventArgs
    {
    }
}
