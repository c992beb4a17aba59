namespace EvidenceCenter.Options
{
    /// <summary>
    /// A case as listed for the dashboard and the add-data-source wizard.
    /// </summary>
    public class DataSourceItem
    {
    }
}
