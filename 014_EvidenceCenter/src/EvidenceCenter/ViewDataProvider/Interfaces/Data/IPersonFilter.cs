namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Filter on the persons (contacts) shown in a graph.
    /// </summary>
    public interface IPersonFilter
    {
    }
}
