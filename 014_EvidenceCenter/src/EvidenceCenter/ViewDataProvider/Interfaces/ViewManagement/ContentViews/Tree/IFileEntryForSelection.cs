namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// A file entry to select in the file tree.
    /// </summary>
    public interface IFileEntryForSelection
    {
    }
}
