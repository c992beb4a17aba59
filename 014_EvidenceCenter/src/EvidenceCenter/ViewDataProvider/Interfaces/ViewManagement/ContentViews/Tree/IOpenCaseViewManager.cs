namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// A view manager that follows the open case.
    /// </summary>
    public interface IOpenCaseViewManager
    {
    }
}
