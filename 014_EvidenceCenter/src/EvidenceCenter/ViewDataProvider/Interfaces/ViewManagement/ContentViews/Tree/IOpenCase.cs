namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// The open case, as seen by the file tree.
    /// </summary>
    public interface IOpenCase
    {
    }
}
