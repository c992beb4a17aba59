using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
    /// <summary>
    /// One part of the SQL WHERE clause that a filter criterion produces.
    /// </summary>
    public class SqlCriterion : ISqlCriterion
    {
    }
}
