namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// Marks an item shown as a node of the case explorer tree.
    /// </summary>
    public interface ICaseTreeNode
    {
    }
}
