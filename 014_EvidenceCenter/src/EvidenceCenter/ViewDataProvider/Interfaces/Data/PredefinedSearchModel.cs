namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// A predefined search as the dashboard lists it, ordered by how many items it found.
    /// </summary>
    public class PredefinedSearchModel
    {
    }
}
