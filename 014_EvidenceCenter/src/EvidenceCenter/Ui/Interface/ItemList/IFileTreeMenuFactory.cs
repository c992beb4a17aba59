namespace EvidenceCenter.Ui.Interface.ItemList
{
    /// <summary>
    /// Builds the context menus of file tree nodes.
    /// </summary>
    public interface IFileTreeMenuFactory
    {
    }
}
