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
using EvidenceCenter;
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
using EvidenceCenter.Ui.Interface;

namespace Fennetor.Triage.App
{
    /// <summary>
    /// The rest of the application controller contract. The triage app has no case, case
    /// database, case views, signatures, analysis or command-line runs: those members are not
    /// supported here and always throw, like the window manager's wizard start. Closing only has
    /// the running tasks to stop.
    /// </summary>
    partial class MainUiController
    {
        /// <summary>
        /// There is no case to close: true when no task runs or the user agreed to stop them all,
        /// false when the user declined, so the caller stops its own shutdown.
        /// </summary>
        async Task<bool> IUiApplicationController.CloseTasksAndCase()
        {
            return !CaseTaskManager.Instance.HasUnfinishedTasks() || await WaitForTasksToFinishAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// True only when tasks were running, the user agreed and they were cancelled.
        /// </summary>
        Task<bool> IUiApplicationController.CancelAllTasksWithNotificationAsync()
        {
            return WaitForTasksToFinishAsync();
        }

        /// <summary>
        /// The triage app keeps no case database, so it has no disks to load for a dashboard.
        /// </summary>
        private IEnumerable<IDisk> LoadDisksForDashboard(Func<ICaseDatabaseContext> dbEngineFactory, int caseId)
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.ShowView(ViewType viewType)
        {
            throw new NotSupportedException();
        }

        bool IUiApplicationController.IsViewVisible(ViewType overview)
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.RefreshDiskMountAsync(IDisk disk, string newDiskPath)
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.SearchProfiles(SearchHistoriesOptions searchOptions, IDisk parentDisk, bool isAfterAcquisition)
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.ShowSearchDialogAsync()
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.ShowExportHistoryDialog()
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.ShowAddDataSourceWizardAsync()
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.ShowCreateKeyDictionaryDialogAsync()
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.ShowExportToEvidenceReaderDialogAsync(IEnumerable<CaseExplorerItem> itemsToExport)
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.ChangeNestedDatasourcesVisibility(CaseExplorerItem caseExplorerItem, bool showNestedDatasources)
        {
            throw new NotSupportedException();
        }

        Task<bool> IUiApplicationController.DeleteDiskAsync(IDisk disk)
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.DeleteItemAsync(string warning, CaseExplorerItem caseExplorerItem)
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.DeleteCaseWithNotificationAsync(RecentCaseOptions options)
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.ExitWithDialog()
        {
            throw new NotSupportedException();
        }

        IEnumerable<ICustomSignature> IUiApplicationController.GetGuiVisibleCustomSignatures()
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.UpdateCustomSignature(IEnumerable<ICustomSignature> removed, IEnumerable<ICustomSignature> addedOrUpdated)
        {
            throw new NotSupportedException();
        }

        EvidenceCenter.Forms.ICarverSignatureParser IUiApplicationController.CreateScalpelSignatureParser()
        {
            throw new NotSupportedException();
        }

        EvidenceCenter.Forms.ICarverSignatureParser IUiApplicationController.CreateFtkTxtSignatureParser()
        {
            throw new NotSupportedException();
        }

        string IUiApplicationController.GetContactIconName(IContact deviceType)
        {
            throw new NotSupportedException();
        }

        string IUiApplicationController.GetIconName(DeviceType deviceType)
        {
            throw new NotSupportedException();
        }

        string IUiApplicationController.GetPredefinedSearchTypeIconName(PredefinedSearchEnum predefinedSearchType)
        {
            throw new NotSupportedException();
        }

        string IUiApplicationController.GetOverviewIconName(OverviewType overviewType)
        {
            throw new NotSupportedException();
        }

        DataSourceItem IUiApplicationController.LoadCaseForDashboard(Func<ICaseDatabaseContext> dbFactory)
        {
            throw new NotSupportedException();
        }

        bool IUiApplicationController.OcrIsLangFileExist(string language)
        {
            throw new NotSupportedException();
        }

        IContextMenuItemModel IUiApplicationController.CreateGotoOriginalItemForTimeline(IKeyAbstraction timelineIndexKa)
        {
            throw new NotSupportedException();
        }

        object IUiApplicationController.GetCacheResourceHandlerFactory()
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.SetCacheResourceHandlerFactory(object resourceHandlerFactory, IReadOnlyList<ICacheItem> cache)
        {
            throw new NotSupportedException();
        }

        object IUiApplicationController.GetMailResourceHandlerFactory()
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.SetMailResourceHandlerFactory(object resourceHandlerFactory, byte[] data)
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.ShowBruteForceDialogAsync(Action<IDecryptController, BruteForceDialogResult> decryptAction)
        {
            throw new NotSupportedException();
        }

        Task<IJob> IUiApplicationController.RunAnalysisFromCli(WhatToAnalyseOptions whatToAnalyseOptions, ITasksProgressPresenter taskProgressPresenter, CancellationToken token)
        {
            throw new NotSupportedException();
        }

        void IUiApplicationController.RunExportFromCli(ExportOptions exportOptions, ITasksProgressPresenter taskProgressPresenter, IBasicLogger logger)
        {
            throw new NotSupportedException();
        }

        Task<IVolatilityVersionCalculationResult> IUiApplicationController.GetVolatilityVersionAsync(string volatilityExePath)
        {
            throw new NotSupportedException();
        }

        bool IUiApplicationController.IsSigmaRuleValid(string path, ILogger logger)
        {
            throw new NotSupportedException();
        }

        Task<WhatToAnalyseOptions> IUiApplicationController.ShowHashsetAnalysisOptionsDialogAsync()
        {
            throw new NotSupportedException();
        }

        Task<WhatToAnalyseOptions> IUiApplicationController.ShowYaraScanOptionsDialogAsync()
        {
            throw new NotSupportedException();
        }

        Task IUiApplicationController.UpgradeOpenCaseOptionsAsync(OpenCaseOptions options)
        {
            throw new NotSupportedException();
        }

        bool IUiApplicationController.IsYaraRuleValid(string path, ILogger logger)
        {
            throw new NotSupportedException();
        }
    }
}
