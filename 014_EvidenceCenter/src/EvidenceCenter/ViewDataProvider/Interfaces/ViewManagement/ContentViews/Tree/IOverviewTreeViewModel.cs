namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// View model of the overview tree.
    /// </summary>
    public interface IOverviewTreeViewModel
    {
    }
}
