namespace Fennetor.Base.ViewDataProvider.Main.Loading
{
    /// <summary>
    /// Item counts worked out for a file-system tree node while its children load; handed back to
    /// the tree in a CountInfoLoadingInfo.
    /// </summary>
    public interface ICountInfo
    {
    }
}
