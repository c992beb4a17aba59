namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// A report kept in the case.
    /// </summary>
    public interface IReport
    {
    }
}
