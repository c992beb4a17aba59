/*
 * Lets the surrounding application drive the triage main window through its lifecycle. The view
 * registers itself via OnViewInitializationStarted, and every view-backed member depends on that
 * call. OnViewLoaded runs StartupAsync, which signals a named launch event taken from the command
 * line. It then marshals main-window initialization onto the UI thread, and that initialization
 * sets _windowLoadedEvent. When the window is closing, any unfinished case tasks are cancelled,
 * but only after the user confirms.
 */
using Base.ViewDataProvider.Interfaces;
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;
using EvidenceCenter;
using EvidenceCenter.Options;
using EvidenceCenter.Ui.Helpers;
using ExceptionHelper = EvidenceCenter.Ui.Helpers.ExceptionHelper;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using StyletIoC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Fennetor.Triage.App
{
    partial class MainUiController : IUiApplicationController, IBaseUiApplicationController
    {
        /// <summary>
        /// Set only by OnViewInitializationStarted; SynchronizeInvoke dereferences it directly, so
        /// that call must come first.
        /// </summary>
        private IMainView _mainView;
        private readonly string _licenseeName;
        private readonly string _caseDataDirectoryPath;
        private readonly string _defaultTextDetectionLanguage;
        private readonly IViewManager _viewManager;
        private readonly RecentCaseOptions _recentCaseOptions;
        private readonly System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> _ocrLanguageKeys;
        private readonly TaskLogger _appLogger;
        private readonly IApplicationJob _applicationJob;
        /// <summary>
        /// Static, so it is shared by every instance; it holds the launch event only after a
        /// successful Set, and OnViewClosing disposes it in its non-shutdown branch.
        /// </summary>
        private static EventWaitHandle _launchEvent;
        private bool _settingsShowAndExitDialog = true;
        /// <summary>
        /// Manual-reset and initially unsignalled; OnMainWindowLoaded sets it, and it then stays
        /// signalled because nothing here resets it.
        /// </summary>
        private readonly ManualResetEvent _windowLoadedEvent = new ManualResetEvent(false);

        /// <summary>
        /// The keyed injection picks the logger registered as "AppLogger" rather than any other
        /// TaskLogger registration.
        /// </summary>
        public MainUiController([Inject(Key = "AppLogger")] TaskLogger appLogger)
        {
            _appLogger = appLogger;
        }
        public string LicenseeName => _licenseeName;
        public string CaseDataDirectoryPath => _caseDataDirectoryPath;
        /// <summary>
        /// Explicit interface implementation, so the member is reachable only through
        /// IUiApplicationController; it forwards unchanged to LoadDisksForDashboard.
        /// </summary>
        System.Collections.Generic.IEnumerable<IDisk> IUiApplicationController.LoadAllDiskForDashboard(System.Func<ICaseDatabaseContext> dbEngineFactory, int caseId)
        {
            return LoadDisksForDashboard(dbEngineFactory, caseId);
        }

        public string DefaultTextDetectionLanguage => _defaultTextDetectionLanguage;
        public IViewManager ViewManager => _viewManager;

        public RecentCaseOptions GetRecentCaseOptions()
        {
            return _recentCaseOptions;
        }

        public bool SettingsShowAndExitDialog
        {
            get
            {
                return _settingsShowAndExitDialog;
            }
            set
            {
                _settingsShowAndExitDialog = value;
            }
        }
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> OcrLanguageKeys
        {
            get
            {
                return _ocrLanguageKeys;
            }
        }
        /// <summary>
        /// Always reports zero days, whatever the state.
        /// </summary>
        public ulong TrialDaysLeft
        {
            get
            {
                return 0u;
            }
        }
        /// <summary>
        /// Always the empty string.
        /// </summary>
        public string HardwareId
        {
            get
            {
                return string.Empty;
            }
        }
        public EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Windows.IWindow MessageBoxParentWindow
        {
            get
            {
                return _mainView?.MessageBoxParentWindow;
            }
        }
        public EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase MessageBoxParentWindowViewModel
        {
            get
            {
                return MessageBoxParentWindow?.GetViewModel;
            }
        }
        public IApplicationJob ApplicationJob
        {
            get
            {
                return _applicationJob;
            }
        }
        public bool RethrowExceptionsFromWorker
        {
            get
            {
                return true;
            }
        }
        public bool IsViewDisposed
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Throws NullReferenceException if read before OnViewInitializationStarted, unlike
        /// MessageBoxParentWindow, which yields null in that case.
        /// </summary>
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get
            {
                return _mainView.SynchronizeInvoke;
            }
        }
        /// <summary>
        /// Returns the view manager itself, which this property exposes as an
        /// ITasksProgressPresenter.
        /// </summary>
        public ITasksProgressPresenter ProgressPresenter
        {
            get
            {
                return ViewManager;
            }
        }

        public void OnJobChanged(Fennetor.Core.Tasks.IJob job)
        {
        }

        public void OnStateChanged(object state)
        {
        }

        public void ShowStatusMessage(string message)
        {
        }

        public void OnViewInitializationStarted(IMainView view)
        {
            _mainView = view;
        }

        public void OnViewInitializeComponentsCompleted()
        {
        }

        /// <summary>
        /// Runs StartupAsync through the exception helper; no close callback is passed.
        /// </summary>
        public Task OnViewLoaded()
        {
            return ExceptionHelper.SafeLoggedAndShowWindowHandlerAsync(StartupAsync, null);
        }

        private static void CloseExistingWindowIfNeeded()
        {
            try
            {
                // Without --launch_event_name there is no event to signal, so startup simply
                // proceeds.
                string eventName = CommandLineHelper.GetParameterValue("--launch_event_name");

                if (string.IsNullOrEmpty(eventName))
                {
                    return;
                }

                // OpenExisting throws when no event with this name exists; the empty catch below
                // absorbs that and any other failure, so startup is never blocked.
                EventWaitHandle openEvent = EventWaitHandle.OpenExisting(eventName);

                // The handle is kept only when Set succeeds; otherwise it is not stored.
                if (openEvent.Set())
                {
                    _launchEvent = openEvent;
                }
            }
            catch
            {
            }
        }

        private void InitializeMainView()
        {
            ExceptionHelper.SafeLoggedAndShowWindowHandler(_appLogger, OnMainWindowLoaded, Exit);
        }

        /// <summary>
        /// Returns true only when unfinished tasks existed, the user confirmed, and cancellation
        /// completed. For example, with no running tasks it returns false and disposes the launch
        /// event.
        /// </summary>
        public async Task<bool> OnViewClosing()
        {
            bool shutdownApplication = false;

            await ExceptionHelper.SafeLoggedAndShowWindowHandlerAsync(async () =>
            {
                if (await WaitForTasksToFinishAsync().ConfigureAwait(false))
                {
                    shutdownApplication = true;
                }
                else
                {
                    _launchEvent?.Dispose();
                }
            }, null).ConfigureAwait(false);

            return shutdownApplication;
        }

        /// <summary>
        /// Returns false both when nothing is running and when the user declines, so callers cannot
        /// tell these two cases apart.
        /// </summary>
        public async Task<bool> WaitForTasksToFinishAsync()
        {
            if (!CaseTaskManager.Instance.HasUnfinishedTasks())
            {
                return false;
            }

            if (!await ConfirmCancelAllTasksAsync().ConfigureAwait(false))
            {
                return false;
            }

            await CancelAllTasksAsync().ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// A null filter is passed straight through to CancelAllTasks.
        /// </summary>
        private Task CancelAllTasksAsync(Predicate<IAnalysisTask> filter = null)
        {
            // Wraps the cancellation in an operation notifier so the user sees the stopping-tasks
            // status text while it runs.
            return AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(null, new IOperationNotifier[]
            {
                new OperationNotifier(() => CaseTaskManager.Instance.CancelAllTasks(filter), PropertiesTerms.StoppingRunningTasks, true, default(OperationGroup))
            });
        }

        private async Task<bool> ConfirmCancelAllTasksAsync()
        {
            DialogResult result = await MessageBoxHelper.ShowMessageBox(
                PropertiesTerms.DoYouWantToStopAllRunningTasks,
                PropertiesTerms.CancelAllTasks,
                MessageBoxButton.OKCancel,
                MessageBoxImage.Question,
                MessageBoxParentWindowViewModel,
                false,
                null).ConfigureAwait(false);

            // Only OK counts as consent; Cancel or any other result leaves the tasks running.
            return result == DialogResult.OK;
        }

        public void Exit()
        {
            Bootstrapper2.ShutdownApplication();
        }

        private async Task StartupAsync()
        {
            CloseExistingWindowIfNeeded();
            // InitializeMainView touches the window, so it is invoked through MainWindowHelper
            // rather than run on the awaiting thread.
            await MainWindowHelper.InvokeAsync(InitializeMainView, false).ConfigureAwait(false);
        }

        private void OnMainWindowLoaded()
        {
            // Signals before logging, so anything waiting on the event is released even if the
            // logging call throws.
            _windowLoadedEvent.Set();
            ((IBasicLogger)_appLogger).LogMessage("Main window loaded");
        }
    }
}
