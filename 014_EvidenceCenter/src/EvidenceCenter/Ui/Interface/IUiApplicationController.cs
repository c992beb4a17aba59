/*
 * Central contract between the main view and the rest of the application. The view reports its
 * lifecycle to the controller, which answers with dialogs, case and disk operations, signature and
 * icon lookups and licence details. The controller also loads the dashboard, handles resource
 * handler factories, and runs analysis or export from the command line. It hands out the objects
 * other parts need to reach the UI. These are an ISynchronizeInvoke, the parent window and view
 * model for message boxes, the progress presenter and the view manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Base.ViewDataProvider.Interfaces;
using Fennetor.Core;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.Integration;
using Fennetor.Core.Logging;
using Fennetor.Core.Tasks;
using Fennetor.IO.Handles;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.Options;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Ui.Controller;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.DataProviders;
using EvidenceCenter.ViewDataProvider.Interfaces.Decrypt;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Windows;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.Ui.Interface
{
    public interface IUiApplicationController : IBaseUiApplicationController
    {
        IApplicationJob ApplicationJob { get; }

        bool RethrowExceptionsFromWorker { get; }
        /// <summary>
        /// The three lifecycle callbacks are named for successive view stages: components
        /// initialised, view loaded and view closing. The last two return Task, so callers await
        /// them.
        /// </summary>
        void OnViewInitializeComponentsCompleted();
        Task OnViewLoaded();
        Task<bool> OnViewClosing();
        void ShowView(ViewType viewType);
        /// <summary>
        /// The parameter is named overview but takes any ViewType.
        /// </summary>
        bool IsViewVisible(ViewType overview);
        Task RefreshDiskMountAsync(IDisk disk, string newDiskPath);

        bool IsViewDisposed { get; }

        /// <summary>
        /// ISynchronizeInvoke lets callers check InvokeRequired and use Invoke or BeginInvoke, so
        /// code runs on the thread that owns the underlying object.
        /// </summary>
        ISynchronizeInvoke SynchronizeInvoke { get; }

        IWindow MessageBoxParentWindow { get; }
        IViewModelBase MessageBoxParentWindowViewModel { get; }
        ITasksProgressPresenter ProgressPresenter { get; }
        IViewManager ViewManager { get; }

        void SearchProfiles(SearchHistoriesOptions searchOptions, IDisk parentDisk, bool isAfterAcquisition);
        Task ShowSearchDialogAsync();

        void ShowExportHistoryDialog();
        Task ShowAddDataSourceWizardAsync();
        Task ShowCreateKeyDictionaryDialogAsync();
        /// <summary>
        /// itemsToExport defaults to null, so callers may omit it; how null is treated is left to
        /// the implementation.
        /// </summary>
        Task ShowExportToEvidenceReaderDialogAsync(IEnumerable<CaseExplorerItem> itemsToExport = null);

        void ChangeNestedDatasourcesVisibility(CaseExplorerItem caseExplorerItem, bool showNestedDatasources);

        Task<bool> DeleteDiskAsync(IDisk disk);
        Task DeleteItemAsync(string warning, CaseExplorerItem caseExplorerItem);
        Task DeleteCaseWithNotificationAsync(RecentCaseOptions options);
        string CaseDataDirectoryPath { get; }
        /// <summary>
        /// Both methods return Task&lt;bool&gt;, so callers must await them to get the outcome.
        /// </summary>
        Task<bool> CloseTasksAndCase();
        Task<bool> CancelAllTasksWithNotificationAsync();
        void ExitWithDialog();

        /// <summary>
        /// Settable, unlike most properties on this interface.
        /// </summary>
        bool SettingsShowAndExitDialog { get; set; }

        IEnumerable<ICustomSignature> GetGuiVisibleCustomSignatures();
        /// <summary>
        /// Removed signatures and added-or-updated signatures arrive as two separate sequences, so
        /// one call applies both sets.
        /// </summary>
        void UpdateCustomSignature(IEnumerable<ICustomSignature> removed, IEnumerable<ICustomSignature> addedOrUpdated);
        /// <summary>
        /// Both parser factories return the same ICarverSignatureParser type from the Forms
        /// namespace, so callers parse the same way whichever format they pick.
        /// </summary>
        EvidenceCenter.Forms.ICarverSignatureParser CreateScalpelSignatureParser();
        EvidenceCenter.Forms.ICarverSignatureParser CreateFtkTxtSignatureParser();

        /// <summary>
        /// The parameter is named deviceType but takes an IContact.
        /// </summary>
        string GetContactIconName(IContact deviceType);
        string GetIconName(DeviceType deviceType);
        string GetPredefinedSearchTypeIconName(PredefinedSearchEnum predefinedSearchType);
        string GetOverviewIconName(OverviewType overviewType);
        string LicenseeName { get; }
        string HardwareId { get; }
        /// <summary>
        /// A ulong, so the count of days left can never be negative.
        /// </summary>
        ulong TrialDaysLeft { get; }

        /// <summary>
        /// Takes a database-context factory rather than a context, so the implementation creates
        /// the context it uses. The disk loader below works the same way and also needs the case
        /// id.
        /// </summary>
        DataSourceItem LoadCaseForDashboard(Func<ICaseDatabaseContext> dbFactory);
        IEnumerable<IDisk> LoadAllDiskForDashboard(Func<ICaseDatabaseContext> caseDbFactory, int caseId);
        string DefaultTextDetectionLanguage { get; }
        IEnumerable<KeyValuePair<string, string>> OcrLanguageKeys { get; }
        bool OcrIsLangFileExist(string language);
        IContextMenuItemModel CreateGotoOriginalItemForTimeline(IKeyAbstraction timelineIndexKa);
        /// <summary>
        /// The factories are typed as object, so callers must cast what the Get methods return. The
        /// cache setter pairs a factory with a list of cache items, and the mail setter pairs one
        /// with a byte array.
        /// </summary>
        object GetCacheResourceHandlerFactory();
        void SetCacheResourceHandlerFactory(object resourceHandlerFactory, IReadOnlyList<ICacheItem> cache);
        object GetMailResourceHandlerFactory();
        void SetMailResourceHandlerFactory(object resourceHandlerFactory, byte[] data);

        /// <summary>
        /// The dialog's outcome reaches the decryptAction callback, together with a decrypt
        /// controller, instead of coming back through the returned Task.
        /// </summary>
        Task ShowBruteForceDialogAsync(Action<IDecryptController, BruteForceDialogResult> decryptAction);
         /// <summary>
         /// The two command-line entry points differ. Analysis is asynchronous, takes a
         /// CancellationToken and yields an IJob. Export is synchronous and reports through an
         /// IBasicLogger.
         /// </summary>
         Task<IJob> RunAnalysisFromCli(WhatToAnalyseOptions whatToAnalyseOptions, ITasksProgressPresenter taskProgressPresenter, CancellationToken token);
         void RunExportFromCli(ExportOptions exportOptions, ITasksProgressPresenter taskProgressPresenter, IBasicLogger logger);
        Task<IVolatilityVersionCalculationResult> GetVolatilityVersionAsync(string volatilityExePath);
        /// <summary>
        /// Takes a rule path and an ILogger and answers with a bool; IsYaraRuleValid below has the
        /// same shape.
        /// </summary>
        bool IsSigmaRuleValid(string path, ILogger logger);
        /// <summary>
        /// Both option dialogs return WhatToAnalyseOptions asynchronously.
        /// </summary>
        Task<WhatToAnalyseOptions> ShowHashsetAnalysisOptionsDialogAsync();
        Task<WhatToAnalyseOptions> ShowYaraScanOptionsDialogAsync();
        Task UpgradeOpenCaseOptionsAsync(OpenCaseOptions options);

        bool IsYaraRuleValid(string path, ILogger logger);
    }
}
