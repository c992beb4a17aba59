/*
 * Kinds of view panel; IDockablePanel.PanelType holds one of these values.
 */
namespace EvidenceCenter.Ui.Controller
{
    public enum ViewType
    {
        /// <summary>
        /// First member, so None is 0 and is the value of default(ViewType). Later values are
        /// implicit, so inserting a member shifts all values after it.
        /// </summary>
        None,
        FilePanel,
        Maps,
        ThumbnailViewer,
        ItemProperties,
        HexView,
        TaskManager,
        SearchResults,
        SQLiteViewer,
        RegistryViewer,
        GraphicalTimeline,
        EvtEvtxLogViewer,
        PlistViewer,
        ArtifactsPanel,
        ConnectionGraph,
        Dashboard,
        TimelinePanel,
        Bookmarks,
        RemoteAcquisition,
        IncidentInvestigation,
        HomeScreen,
        WebBrowser,
        TextViewer,
        WebCache,
        MftViewer,
        PictureViewer,
        MailViewer,
    }
}
