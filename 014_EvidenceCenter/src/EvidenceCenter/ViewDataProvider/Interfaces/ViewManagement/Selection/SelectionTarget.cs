namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection
{
    /// <summary>
    /// Specifies which part of the UI selection was initiated from.
    /// </summary>
    public enum SelectionTarget
    {
        /// <summary>
        /// Structure like Case -> Disks -> Partition1.
        /// </summary>
        Structure,

        /// <summary>
        /// SearchResults.
        /// </summary>
        SearchResults,

        /// <summary>
        /// Bookmarks.
        /// </summary>
        Bookmarks,

        /// <summary>
        /// Overview.
        /// </summary>
        Overview,

        /// <summary>
        /// Connection graph.
        /// </summary>
        ConnectionGraph,

        /// <summary>
        /// Dashboard.
        /// </summary>
        Dashboard,

        /// <summary>
        /// Timeline panel.
        /// </summary>
        TimelinePanel,

        /// <summary>
        /// Incident Investigation.
        /// </summary>
        IncidentInvestigation,

        /// <summary>
        /// Tasks.
        /// </summary>
        Tasks,

        /// <summary>
        /// FilePanel.
        /// </summary>
        FilePanel,

        /// <summary>
        /// Picture viewer.
        /// </summary>
        PictureViewer,
        None
    }
}
