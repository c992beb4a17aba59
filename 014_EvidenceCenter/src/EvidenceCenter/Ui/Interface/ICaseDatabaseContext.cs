namespace EvidenceCenter.Ui.Interface
{
    /// <summary>
    /// A connection to a case database that the dashboard opens for itself to read the case and
    /// its data sources.
    /// </summary>
    public interface ICaseDatabaseContext
    {
    }
}
