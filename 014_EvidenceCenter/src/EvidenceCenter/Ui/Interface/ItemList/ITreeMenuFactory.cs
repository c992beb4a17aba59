namespace EvidenceCenter.Ui.Interface.ItemList
{
    /// <summary>
    /// Builds the context menus of tree nodes.
    /// </summary>
    public interface ITreeMenuFactory
    {
    }
}
