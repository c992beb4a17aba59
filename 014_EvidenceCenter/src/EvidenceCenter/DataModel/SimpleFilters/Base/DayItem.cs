namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
    /// <summary>
    /// One day chosen in a date criterion.
    /// </summary>
    public class DayItem
    {
    }
}
