/*
 * Central UI service contract for view-data code: message and input boxes, the add data source
 * wizard, export and bookmark dialogs, menu model creation, status-notifying execution, and
 * helpers for the dashboard, media, pictures, docking and disks. Most dialog calls return Tasks
 * that yield a DialogResult, an options object or a tuple, so callers await the user's choice.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using EvidenceCenter.Forms.Controls;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;
using EvidenceCenter.ViewDataProvider.Options;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IApplicationViewFactory
    {
        /// <summary>
        /// Generic instance lookup; the class constraint restricts T to reference types.
        /// </summary>
        T GetTypeInstance<T>() where T : class;

        IEnhancedWindowManager EnhancedWindowManager { get; }

        /// <summary>
        /// This overload returns nothing, so the caller cannot learn the user's choice.
        /// </summary>
        void MessageBoxShow(string message);

        /// <summary>
        /// Takes an owner view model; the icon defaults to None and both flags default to false.
        /// </summary>
        Task<DialogResult> MessageBoxShow(IViewModelBase parentWindow, string message,
            string title, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None, bool useCloseButton = false, bool doForceWait = false);

        /// <summary>
        /// The optional buttonLabels maps MessageBoxResult values to button text.
        /// </summary>
        Task<DialogResult> MessageBoxShow(string message, string title,
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, Dictionary<MessageBoxResult, string> buttonLabels = null);

        Task<DialogResult> ShowMessageBoxAsync(string message,
            string title, MessageBoxButton buttons);

        /// <summary>
        /// Yields the DialogResult as Item1 and the entered string as Item2.
        /// </summary>
        Task<Tuple<DialogResult, string>> InputBoxShow(IViewModelBase parentWindow,
            string message, string title, global::Base.ViewDataProvider.Interfaces.AbstractInput.MessageBoxInputType inputType);

        Task<Tuple<DialogResult, string>> InputBoxShow(string message,
            string title, global::Base.ViewDataProvider.Interfaces.AbstractInput.MessageBoxInputType inputType);

        global::Base.ViewDataProvider.Interfaces.ViewManagement.ITreeNodeEventRouter TreeNodeEventRouter { get; }

        void ApplicationExit();

        /// <summary>
        /// Awaits the add data source wizard and yields its DialogResult.
        /// </summary>
        Task<DialogResult> ShowAddDataSourceWizardAsync(AdsWizardArgs args);

        Task ShowErrorDialogAsMainWindowChild(Exception innerException, string errorDetails, ErrorType errorType);

        IContextMenuItemModel CreateMenuItem(
            string text,
            string iconResourceKey = null,
            Action<object> onClick = null,
            object tag = null,
            AccessRights accessRights = AccessRights.Read,
            bool isCheckable = false);

        /// <summary>
        /// Differs from the overload above only in handler type, but iconResourceKey has no default
        /// here, so it must be passed explicitly.
        /// </summary>
        IContextMenuItemModel CreateMenuItem(
            string text,
            string iconResourceKey,
            Func<object, Task> onClickAsync,
            object tag = null,
            AccessRights accessRights = AccessRights.Read,
            bool isCheckable = false);

        IContextMenuStripModel CreateMenuModel();

        IContextMenuItemModel CreateSeparatorMenuItem();

        /// <summary>
        /// Shows status while the given notifiers run; params lets callers pass any number of them.
        /// </summary>
        Task ExecuteWithNotificationStatusAsync(params IOperationNotifier[] operations);

        /// <summary>
        /// Runs action and yields its return value, with status as the text shown meanwhile.
        /// </summary>
        Task<T> ExecuteWithNotificationStatusAsync<T>(Func<T> action, string status);

        Task<bool> ShowSearchTaskStartedDialog();

        Task<ExportOptions> ShowExportOptionsDialog(ExportOptions exportOptions, ExportDialogSettings dialogSettings);

        Task<TargetFolderOptions> ShowCopyFilesOptionsDialog();

        Task<TargetFolderOptions> ShowExportTargetFolderDialog();

        Task<ExportOptions> ShowExportTargetFolderWithAdvancedOptionsDialog(IExportDataProvider exportDataProvider);

        /// <summary>
        /// Yields Evidence Reader export options for the given case items.
        /// </summary>
        Task<EvidenceCenter.Options.Reports.Export.ExportToEvidenceReaderOptions> ShowExportToEvidenceReaderDialogAsync(IEnumerable<CaseExplorerItem> itemsToExport);

        /// <summary>
        /// Starts from the current name and category and yields the edited bookmark data.
        /// </summary>
        Task<BookmarkCreationData> ShowEditBookmarkDialog(string currentName, int currentCategory);

        void FillInDashboardAfterCaseOpened(EvidenceCenter.Options.RecentCaseOptions lastOpenCase);

        Task StartMediaPlayer(EvidenceCenter.Base.IMedia media);

        IDockManager GetDockManager(IMainView mainView);

        void SetMemoryStatus(CaseExplorerPerformanceData data);

        void OpenPicture(
            IKeyAbstraction keyAbstraction,
            IItemListDataProvider itemProvider,
            DataGridSortOrder currentSortOrder,
            bool isProviderOwner);

        Task AttachDiskSourceAsync(IDisk disk);

        Task ShowAcquireTaskStartedDialog(string source, bool acquisitionIsCompleted);
    }
}
