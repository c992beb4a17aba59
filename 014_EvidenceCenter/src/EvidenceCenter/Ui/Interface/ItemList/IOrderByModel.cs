namespace EvidenceCenter.Ui.Interface.ItemList
{
    /// <summary>
    /// The ordering a master-detail entity applies together with its global filter.
    /// </summary>
    public interface IOrderByModel
    {
    }
}
