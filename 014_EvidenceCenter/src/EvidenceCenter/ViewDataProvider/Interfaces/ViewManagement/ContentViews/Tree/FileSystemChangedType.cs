namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// The kind of change reported for entries of a file system tree.
    /// </summary>
    public enum FileSystemChangedType
    {
        EntryAdded
    }
}
