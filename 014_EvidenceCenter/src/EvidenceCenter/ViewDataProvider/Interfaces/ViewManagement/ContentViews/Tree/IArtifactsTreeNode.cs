namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// Marks an item shown as a node of the artifacts tree.
    /// </summary>
    public interface IArtifactsTreeNode
    {
    }
}
