namespace Fennetor.Base.ViewDataProvider.Main.Loading
{
    /// <summary>
    /// Kind of update a FileEntryLoadingInfo asks of the file-system tree; the loader that fills
    /// the request sets the values.
    /// </summary>
    public enum FileEntryLoadingInfoType
    {
    }
}
