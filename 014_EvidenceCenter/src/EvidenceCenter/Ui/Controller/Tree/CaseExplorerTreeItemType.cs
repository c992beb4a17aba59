namespace EvidenceCenter.Ui.Controller.Tree
{
    /// <summary>
    /// The kinds of case explorer items the model picks out by their KeyAbstractionTypeId; each is
    /// the key abstraction type such items carry.
    /// </summary>
    public enum CaseExplorerTreeItemType
    {
        Bookmark = KeyAbstractionType.Bookmark,
        ProfileLocation = KeyAbstractionType.Profile,
        HddImage = KeyAbstractionType.Disk
    }
}
