namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    /// <summary>
    /// Manger of search functionality for a case.
    /// </summary>
    public interface ISearchManager : ICaseViewManager, IOpenCaseViewManager
    {
        /// <summary>
        /// Launch necessary actions when searching is completed.
        /// </summary>
        void OnSearchCompleted(ISearchRequest2 request);
    }
}
