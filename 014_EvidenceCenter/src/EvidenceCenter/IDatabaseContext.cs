namespace EvidenceCenter
{
    /// <summary>
    /// The open connection to a case database.
    /// </summary>
    public interface IDatabaseContext
    {
    }
}
