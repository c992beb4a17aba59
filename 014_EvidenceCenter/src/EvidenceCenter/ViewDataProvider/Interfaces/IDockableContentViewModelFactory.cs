/*
 * Factory for the dockable panel view models and the sub-view-models they host: panels, trees,
 * file viewers, property tabs and graph helpers. Each Create method returns an interface, so
 * callers never depend on concrete types. Only the task manager, dashboard, home screen and
 * context menu helper take arguments; the file viewers take an optional file name.
 */
using EvidenceCenter.Ui.Controller.TaskManager;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IDockableContentViewModelFactory
    {
        /// <summary>
        /// Declared apart from the Create methods; this interface does not show whether it must run
        /// first.
        /// </summary>
        void Initialize();

        IArtifactsPanelViewModel CreateCaseTreePanelViewModel();

        IBookmarksPanelViewModel CreateBookmarksPanelViewModel();

        ITimelinePanelViewModel CreateTimeLinePanel();

        IMapBrowser CreateMapsViewModel();

        ISearchResultsPanelViewModel CreateSearchResultsViewModel();

        ITaskManagerViewModel CreateTaskManagerViewModel(ITaskManagerViewController taskViewController);

        /// <summary>
        /// The dashboard is the only panel built around a caller-supplied progress presenter.
        /// </summary>
        IDashboardPanelViewModel CreateDashboardViewModel(ITasksProgressPresenter progressPresenter);

        IIncidentInvestigationPanelViewModel CreateIncidentInvestigationPanelViewModel();

        IFilePanelViewModel CreateFilePanelViewModel();

        IHomeScreenControlViewModel CreateHomeScreenViewModel(Fennetor.Core.Logging.IBasicLogger applicationLogger);

        IConnectionGraphPanelViewModel CreateConnectionGraphViewModel();

        /// <summary>
        /// The hex, plist, SQLite and registry viewers share the return type IOpenFileHostViewModel
        /// and an optional fileName.
        /// </summary>
        IOpenFileHostViewModel CreateHexViewerViewModel(string fileName = "");

        IOpenFileHostViewModel CreatePlistViewerViewModel(string fileName = "");

        IOpenFileHostViewModel CreateSqliteViewerViewModel(string fileName = "");

        IOpenFileHostViewModel CreateRegistryViewerViewModel(string fileName = "");

        /// <summary>
        /// Tree view models for each panel; the file panel has three variants: full, folders only,
        /// and file system viewer.
        /// </summary>
        IBaseTreeViewModel CreateStructureTreeViewModel();

        IBookmarksTreeViewModel CreateBookmarksTreeViewModel();

        IOverviewTreeViewModel CreateOverviewTreeViewModel();

        ISearchResultsTreeViewModel CreateSearchResultsTreeViewModel();

        IIncidentInvestigationTreeViewModel CreateIncidentInvestigationTreeViewModel();

        IFileTreeViewModel CreateFileTreeViewModel();

        IFoldersOnlyFileTreeViewModel CreateFoldersOnlyFileTreeViewModel();

        IFileSystemViewerFileTreeViewModel CreateFileSystemViewerFileTreeViewModel();

        /// <summary>
        /// Builds a context menu helper bound to the given host.
        /// </summary>
        IDetailItemContextMenuHelper CreateContextMenuHelper(IContextMenuHost contextMenuHost);

        IFilterableContactsMasterDetailEntityForGraph CreateFilterableContactsMasterDetailEntityForGraph();

        IGraphViewMenuFactory CreateGraphViewMenuFactory();

        IGraphLayoutProvider CreateGraphLayoutProvider();

        /// <summary>
        /// Properties-tab variants of the plist, registry, hex and SQLite viewers, distinct from
        /// the file host viewers.
        /// </summary>
        IPlistViewerViewModel CreatePropertiesPlistViewModel();

        IRegistryViewerViewModel CreatePropertiesRegistryViewerViewModel();

        IPropertiesTextViewModel CreatePropertiesTextViewModel();

        IWebCacheViewModel CreatePropertiesCacheViewModel();

        /// <summary>
        /// Embedded files and pictures both return IPropertiesThumbnailViewModel, so both tabs
        /// share one view model contract.
        /// </summary>
        IPropertiesThumbnailViewModel CreatePropertiesEmbeddedFilesViewModel();

        IPropertiesMailHeadersViewModel CreatePropertiesMailHeadersViewModel();

        IPropertiesHexViewModel CreatePropertiesHexViewModel();

        ISqliteViewerViewModel CreatePropertiesSqliteViewerViewModel();

        IPropertiesThumbnailViewModel CreatePropertiesPicturesViewModel();

        IMediaPlayerViewModel CreateMediaPlayerViewModel();

        IMftViewerViewModel CreateMftViewerViewModel();

        IMailViewerViewModel CreatePropertiesMailViewerViewModel();
    }
}
