namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// A user-defined signature that the application lists in its settings and updates as a set.
    /// </summary>
    public interface ICustomSignature
    {
    }
}
