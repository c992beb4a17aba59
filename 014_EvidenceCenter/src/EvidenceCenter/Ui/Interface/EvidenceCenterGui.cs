/*
 * Holds the UI's shared service objects: each interface-typed field is filled from outside through
 * its public setter and read back by callers through the matching getter. Most properties are
 * plain pass-throughs with no checks, so null is accepted and a replaced object is simply dropped.
 * CaseInfoCache is the exception: its setter swaps the field atomically, disposes the cache it
 * replaced and initializes the new one, so it handles the lifecycle of every cache assigned to it.
 * TaskManager and Logger keep no state here and read from the shared task-manager static on each
 * access.
 */
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.DataProviders.Model;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Controller.DataProviders;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using EvidenceCenter.Ui.Interface.ApplicationOptions;
using EvidenceCenter.Ui.Interface.CaseTree;
using EvidenceCenter.Ui.Interface.Dashboard;
using EvidenceCenter.Ui.Interface.Export;
using EvidenceCenter.Ui.Interface.ItemList;

namespace EvidenceCenter.Ui.Interface
{
    /// <summary>
    /// The generic argument is this class itself, and FinalConstruct below is the only base member
    /// it overrides.
    /// </summary>
    public class EvidenceCenterGui : BaseCircularDependey<EvidenceCenterGui>
    {
		/// <summary>
		/// Written only by the setter below, which swaps it with Interlocked.Exchange instead of a
		/// plain assignment.
		/// </summary>
		private ICaseInfoCache _caseInfoCache;
        public ICaseInfoCache CaseInfoCache
        {
            get => _caseInfoCache;
            set
            {
                // Exchange stores the new value and returns the one it displaced in a single
                // atomic step, so the object disposed below is the one this call actually
                // replaced, even if another thread set the property in between.
                var previous = Interlocked.Exchange(ref _caseInfoCache, value);
                // Assigning the instance already held is a no-op; without this check, setting the
                // property to its current cache would dispose that cache and then call Initialize
                // on the disposed object.
                if (ReferenceEquals(previous, value))
                    return;
                // On the first assignment previous is null and nothing is disposed; otherwise the
                // old cache is disposed before the new one is initialized.
                previous?.Dispose();
                // Assigning null disposes the current cache and leaves the property empty, with no
                // Initialize call.
                value?.Initialize();
            }
        }

        /// <summary>
        /// Empty override: this class adds no setup of its own at this point, and each service
        /// reaches it only through the setters below.
        /// </summary>
        protected override void FinalConstruct()
        {
            
        }

        private IBookmarkManager _bookmarkManager;
        public IBookmarkManager BookmarkManager
        {
            get { return _bookmarkManager; }
            // Like the other plain setters in this class, this stores the reference as is, with no
            // null check, no dispose of the replaced object and no initialization, unlike
            // CaseInfoCache.
            set { _bookmarkManager = value; }
        }

        private IAnalyzerLister _analyzerLister;
        public IAnalyzerLister AnalyzerLister
        {
            get { return _analyzerLister; }
            set { _analyzerLister = value; }
        }

        private IBrandManager _brandManager;
        public IBrandManager BrandManager
        {
            get { return _brandManager; }
            set { _brandManager = value; }
        }

        private IFeaturesManager _featuresManager;
        public IFeaturesManager FeaturesManager
        {
            get { return _featuresManager; }
            set { _featuresManager = value; }
        }

        /// <summary>
        /// This is not stored on the registry. Every read returns the current ExceptionHandler from
        /// Fennetor.TaskManager.Tasks, and there is no setter.
        /// </summary>
        public Fennetor.Base.ViewDataProvider.Controller.IExceptionHandler TaskManager
        {
            get { return Fennetor.TaskManager.Tasks.ExceptionHandler; }
        }

        private IFiltersController _filtersController;
        public IFiltersController FiltersController
        {
            get { return _filtersController; }
            set { _filtersController = value; }
        }

        private IExportProvider _exportProvider;
        public IExportProvider ExportProvider
        {
            get { return _exportProvider; }
            set { _exportProvider = value; }
        }

        private IContextMenuFabric _contextMenuFabric;
        public IContextMenuFabric ContextMenuFabric
        {
            get { return _contextMenuFabric; }
            set { _contextMenuFabric = value; }
        }

        private ITreeIconHelper _treeIconHelper;
        public ITreeIconHelper TreeIconHelper
        {
            get { return _treeIconHelper; }
            set { _treeIconHelper = value; }
        }

        private ISelectionHelper _selectionHelper;
        public ISelectionHelper SelectionHelper
        {
            get { return _selectionHelper; }
            set { _selectionHelper = value; }
        }

        private ILocalizationHelper _localizationHelper;
        public ILocalizationHelper LocalizationHelper
        {
            get { return _localizationHelper; }
            set { _localizationHelper = value; }
        }

        private IGridColumnsOptionsProvider _gridColumnsOptionsProvider;
        public IGridColumnsOptionsProvider GridColumnsOptionsProvider
        {
            get { return _gridColumnsOptionsProvider; }
            set { _gridColumnsOptionsProvider = value; }
        }

        private IItemPropertiesDataProvider _itemPropertiesDataProvider;
        public IItemPropertiesDataProvider ItemPropertiesDataProvider
        {
            get { return _itemPropertiesDataProvider; }
            set { _itemPropertiesDataProvider = value; }
        }

        private IBookmarksOptionsManager _bookmarksOptionsManager;
        public IBookmarksOptionsManager BookmarksOptionsManager
        {
            get { return _bookmarksOptionsManager; }
            set { _bookmarksOptionsManager = value; }
        }

        /// <summary>
        /// Like TaskManager, this reads through to Fennetor.TaskManager.Tasks on every access, so a
        /// change to the logger there shows up here right away.
        /// </summary>
        public Fennetor.Core.Logging.ILogger Logger
        {
            get { return Fennetor.TaskManager.Tasks.Logger; }
        }

        private ICarverSignatureImporter _carverSignatureImporter;
        public ICarverSignatureImporter CarverSignatureImporter
        {
            get { return _carverSignatureImporter; }
            set { _carverSignatureImporter = value; }
        }

        private ICloudManager _cloudManager;
        public ICloudManager CloudManager
        {
            get { return _cloudManager; }
            set { _cloudManager = value; }
        }

        private IEncryptionManager _encryptionManager;
        public IEncryptionManager EncryptionManager
        {
            get { return _encryptionManager; }
            set { _encryptionManager = value; }
        }

        private ICaseTreeDataProvider _caseTreeDataProvider;
        public ICaseTreeDataProvider CaseTreeDataProvider
        {
            get { return _caseTreeDataProvider; }
            set { _caseTreeDataProvider = value; }
        }

        private IDashboardDataProvider _dashboardDataProvider;
        public IDashboardDataProvider DashboardDataProvider
        {
            get { return _dashboardDataProvider; }
            set { _dashboardDataProvider = value; }
        }

        private IAddDataSourceDataProvider _addDataSourceDataProvider;
        public IAddDataSourceDataProvider AddDataSourceDataProvider
        {
            get { return _addDataSourceDataProvider; }
            set { _addDataSourceDataProvider = value; }
        }

        private IMediaDataManager _mediaDataManager;
        public IMediaDataManager MediaDataManager
        {
            get { return _mediaDataManager; }
            set { _mediaDataManager = value; }
        }

        private IDataProvidersManager _dataProvidersManager;
        public IDataProvidersManager DataProvidersManager
        {
            get { return _dataProvidersManager; }
            set { _dataProvidersManager = value; }
        }

        /// <summary>
        /// Case-level timeline provider, held separately from the file-system timeline provider
        /// below; setting one leaves the other untouched.
        /// </summary>
        private ICaseTimelineDataProvider _timeLineDataProvider;
        public ICaseTimelineDataProvider TimeLineDataProvider
        {
            get { return _timeLineDataProvider; }
            set { _timeLineDataProvider = value; }
        }
        
        private IFileSystemTimelineDataProvider _fileSystemTimeLineDataProvider;
        public IFileSystemTimelineDataProvider FileSystemTimeLineDataProvider
        {
            get { return _fileSystemTimeLineDataProvider; }
            set { _fileSystemTimeLineDataProvider = value; }
        }
        
        private INativeViewerBookmarkControllerProvider _nativeViewerBookmarkControllerProvider;
        public INativeViewerBookmarkControllerProvider NativeViewerBookmarkControllerProvider
        {
            get { return _nativeViewerBookmarkControllerProvider; }
            set { _nativeViewerBookmarkControllerProvider = value; }
        }

        /// <summary>
        /// Stored and returned as is, like the plain services above; this class never calls into
        /// the resolver itself, it only hands it out.
        /// </summary>
        private IDependencyInjectionResolver _dependencyInjectionResolver;
        public IDependencyInjectionResolver DependencyInjectionResolver
        {
            get => _dependencyInjectionResolver;
            set => _dependencyInjectionResolver = value;
        }
    }
}
