namespace EvidenceCenter.Ui.Interface.Dashboard
{
    /// <summary>
    /// A data source as listed on the dashboard.
    /// </summary>
    public interface IDataSourceItem
    {
    }
}
