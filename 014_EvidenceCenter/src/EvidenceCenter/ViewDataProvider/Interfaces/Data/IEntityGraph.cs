namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// A graph of entities (contacts and their connections).
    /// </summary>
    public interface IEntityGraph
    {
    }
}
