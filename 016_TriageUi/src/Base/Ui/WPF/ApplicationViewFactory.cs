using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Base.Ui.WPF.Events.Controller.HandlerCollections;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.Controls;
using EvidenceCenter.Options;
using EvidenceCenter.Options.Reports.Export;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;
using EvidenceCenter.ViewDataProvider.Options;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Stylet;
using ITreeNodeEventRouter = Base.ViewDataProvider.Interfaces.ViewManagement.ITreeNodeEventRouter;
using MessageBoxInputType = Base.ViewDataProvider.Interfaces.AbstractInput.MessageBoxInputType;

namespace Base.Ui.WPF
{
    /// <summary>
    /// The view factory an application's view models reach their dialogs through: message and
    /// input boxes, the error dialog, the window manager and the loading window. The application
    /// says where its instances come from; the case-browsing dialogs of the full application are
    /// not part of this base.
    /// </summary>
    public abstract class ApplicationViewFactory : IApplicationViewFactory
    {
        public abstract T GetTypeInstance<T>() where T : class;

        public IEnhancedWindowManager EnhancedWindowManager => GetTypeInstance<IEnhancedWindowManager>();

        public ITreeNodeEventRouter TreeNodeEventRouter { get; } = new TreeNodeEventRouter();

        public void MessageBoxShow(string message)
        {
            _ = MessageBoxShow(message, string.Empty);
        }

        public Task<DialogResult> MessageBoxShow(IViewModelBase parentWindow, string message, string title,
            MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None, bool useCloseButton = false,
            bool doForceWait = false)
        {
            return MessageBoxHelper.Show(parentWindow, message, title, (MessageBoxButton)buttons, (MessageBoxImage)icon,
                MessageBoxInputType.None, useCloseButton, null, doForceWait)
                .ContinueWith(shown => shown.Result.Item1, TaskContinuationOptions.ExecuteSynchronously);
        }

        public Task<DialogResult> MessageBoxShow(string message, string title,
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None,
            Dictionary<MessageBoxResult, string> buttonLabels = null)
        {
            return MessageBoxHelper.Show(null, message, title, (MessageBoxButton)buttons, (MessageBoxImage)icon,
                MessageBoxInputType.None, false, buttonLabels, false)
                .ContinueWith(shown => shown.Result.Item1, TaskContinuationOptions.ExecuteSynchronously);
        }

        public Task<DialogResult> ShowMessageBoxAsync(string message, string title, MessageBoxButton buttons)
        {
            return MessageBoxHelper.Show(null, message, title, buttons, MessageBoxImage.None, MessageBoxInputType.None,
                false, null, false)
                .ContinueWith(shown => shown.Result.Item1, TaskContinuationOptions.ExecuteSynchronously);
        }

        public Task<Tuple<DialogResult, string>> InputBoxShow(IViewModelBase parentWindow, string message,
            string title, MessageBoxInputType inputType)
        {
            return MessageBoxHelper.Show(parentWindow, message, title, MessageBoxButton.OKCancel, MessageBoxImage.None,
                inputType, false, null, false);
        }

        public Task<Tuple<DialogResult, string>> InputBoxShow(string message, string title, MessageBoxInputType inputType)
        {
            return InputBoxShow(null, message, title, inputType);
        }

        public void ApplicationExit()
        {
            Execute.OnUIThread(() => Application.Current.Shutdown());
        }

        public Task ShowErrorDialogAsMainWindowChild(Exception innerException, string errorDetails, ErrorType errorType)
        {
            IDetailedErrorViewModel errorViewModel = GetTypeInstance<IDetailedErrorViewModelFactory>().CreateViewModel();
            errorViewModel.SetControl(innerException, errorDetails, errorType);
            return EnhancedWindowManager.ShowDetailedErrorDialog(errorViewModel, true);
        }

        public Task ExecuteWithNotificationStatusAsync(params IOperationNotifier[] operations)
        {
            return AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(null, operations);
        }

        public Task<T> ExecuteWithNotificationStatusAsync<T>(Func<T> action, string status)
        {
            return AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(action, status);
        }

        // The dialogs below belong to the case browser of the full application.

        public Task<DialogResult> ShowAddDataSourceWizardAsync(AdsWizardArgs args) =>
            throw new NotSupportedException(nameof(ShowAddDataSourceWizardAsync));

        public IContextMenuItemModel CreateMenuItem(string text, string iconResourceKey = null,
            Action<object> onClick = null, object tag = null, AccessRights accessRights = AccessRights.Read,
            bool isCheckable = false) =>
            throw new NotSupportedException(nameof(CreateMenuItem));

        public IContextMenuItemModel CreateMenuItem(string text, string iconResourceKey, Func<object, Task> onClickAsync,
            object tag = null, AccessRights accessRights = AccessRights.Read, bool isCheckable = false) =>
            throw new NotSupportedException(nameof(CreateMenuItem));

        public IContextMenuStripModel CreateMenuModel() => throw new NotSupportedException(nameof(CreateMenuModel));

        public IContextMenuItemModel CreateSeparatorMenuItem() => throw new NotSupportedException(nameof(CreateSeparatorMenuItem));

        public Task<bool> ShowSearchTaskStartedDialog() => throw new NotSupportedException(nameof(ShowSearchTaskStartedDialog));

        public Task<ExportOptions> ShowExportOptionsDialog(ExportOptions exportOptions, ExportDialogSettings dialogSettings) =>
            throw new NotSupportedException(nameof(ShowExportOptionsDialog));

        public Task<TargetFolderOptions> ShowCopyFilesOptionsDialog() => throw new NotSupportedException(nameof(ShowCopyFilesOptionsDialog));

        public Task<TargetFolderOptions> ShowExportTargetFolderDialog() => throw new NotSupportedException(nameof(ShowExportTargetFolderDialog));

        public Task<ExportOptions> ShowExportTargetFolderWithAdvancedOptionsDialog(IExportDataProvider exportDataProvider) =>
            throw new NotSupportedException(nameof(ShowExportTargetFolderWithAdvancedOptionsDialog));

        public Task<ExportToEvidenceReaderOptions> ShowExportToEvidenceReaderDialogAsync(IEnumerable<CaseExplorerItem> itemsToExport) =>
            throw new NotSupportedException(nameof(ShowExportToEvidenceReaderDialogAsync));

        public Task<BookmarkCreationData> ShowEditBookmarkDialog(string currentName, int currentCategory) =>
            throw new NotSupportedException(nameof(ShowEditBookmarkDialog));

        public void FillInDashboardAfterCaseOpened(RecentCaseOptions lastOpenCase) =>
            throw new NotSupportedException(nameof(FillInDashboardAfterCaseOpened));

        public Task StartMediaPlayer(IMedia media) => throw new NotSupportedException(nameof(StartMediaPlayer));

        public IDockManager GetDockManager(IMainView mainView) => throw new NotSupportedException(nameof(GetDockManager));

        public void SetMemoryStatus(CaseExplorerPerformanceData data) => throw new NotSupportedException(nameof(SetMemoryStatus));

        public void OpenPicture(IKeyAbstraction keyAbstraction, IItemListDataProvider itemProvider,
            DataGridSortOrder currentSortOrder, bool isProviderOwner) =>
            throw new NotSupportedException(nameof(OpenPicture));

        public Task AttachDiskSourceAsync(IDisk disk) => throw new NotSupportedException(nameof(AttachDiskSourceAsync));

        public Task ShowAcquireTaskStartedDialog(string source, bool acquisitionIsCompleted) =>
            throw new NotSupportedException(nameof(ShowAcquireTaskStartedDialog));
    }
}
