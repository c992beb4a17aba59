namespace EvidenceCenter.ViewDataProvider.Interfaces.Export
{
    /// <summary>
    /// The graph of an incident investigation view, as the graph export takes it.
    /// </summary>
    public interface IIncidentGraph
    {
    }
}
