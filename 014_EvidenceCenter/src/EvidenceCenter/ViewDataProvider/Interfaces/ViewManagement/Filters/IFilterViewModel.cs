namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Filters
{
    /// <summary>
    /// View model of one filter.
    /// </summary>
    public interface IFilterViewModel
    {
    }
}
