namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Part of an SQL WHERE clause that a custom filter criterion produces.
    /// </summary>
    public interface ISqlCriterion
    {
    }
}
