using System;
using System.Threading.Tasks;
using Base.Ui.WPF;
using Base.Ui.WPF.ViewModel;
using Base.Ui.WPF.ViewModel.Interfaces;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using EvidenceCenter.Launcher.ViewModel.Factories;
using Stylet;
using IWindowManager = EvidenceCenter.ViewDataProvider.Interfaces.IWindowManager;

namespace EvidenceCenter.Ui.View.ViewFactory
{
    /// <summary>
    /// Shows dialog contents through the window manager, each one inside a dialog host that
    /// gives it its size, buttons and result. An application names the first page of its
    /// add-data-source wizard, and gives a splash screen factory if it has a splash screen.
    /// </summary>
    public abstract class EnhancedWindowManager : IEnhancedWindowManager
    {
        private readonly IWindowManager _windowManager;
        private readonly IDialogHostViewModelFactory _dialogHostViewModelFactory;
        private readonly ISplashScreenWindowViewModelFactory _splashScreenFactory;
        private readonly ICustomNavigationFrameViewModelFactory _navigationFrameViewModelFactory;
        private readonly ITaskReporterViewModelFactory _taskReporterViewModelFactory;

        protected EnhancedWindowManager(IWindowManager windowManager,
            IDialogHostViewModelFactory dialogHostViewModelFactory,
            ISplashScreenWindowViewModelFactory splashScreenFactory,
            ICustomNavigationFrameViewModelFactory navigationFrameViewModelFactory,
            ITaskReporterViewModelFactory taskReporterViewModelFactory)
        {
            _windowManager = windowManager;
            _dialogHostViewModelFactory = dialogHostViewModelFactory;
            _splashScreenFactory = splashScreenFactory;
            _navigationFrameViewModelFactory = navigationFrameViewModelFactory;
            _taskReporterViewModelFactory = taskReporterViewModelFactory;
        }

        /// <summary>
        /// The page the add-data-source wizard opens on for these options.
        /// </summary>
        protected abstract INavigationMember GetStartWizardPage(SearchHistoriesOptions options);

        public void ShowControlAsWindow(IDialogControllable viewModel, DialogSizesPack size = DialogSizesPack.MainWindow)
        {
            IDialogHostViewModel host = _dialogHostViewModelFactory.CreateViewModel(viewModel, size);
            host.SetDialogWindowParams(viewModel as IViewModelBase, true);
            Execute.OnUIThread(() => _windowManager.ShowWindow(host));
        }

        public Task<Tuple<bool?, IReturnedResult>> ShowControlAsDialog(IDialogControllable viewModel,
            DialogSizesPack size = DialogSizesPack.MainWindow, Action<IReturnedResult> callbackAction = null,
            Action onAboutClick = null, IViewModelBase owner = null)
        {
            var completion = new TaskCompletionSource<Tuple<bool?, IReturnedResult>>();
            Execute.OnUIThread(() =>
            {
                try
                {
                    IDialogHostViewModel host = _dialogHostViewModelFactory.CreateViewModel(viewModel, size);
                    host.SetDialogWindowParams(viewModel as IViewModelBase, false, onAboutClick);
                    host.SetCallbackAction(callbackAction);
                    bool? result = _windowManager.ShowDialog(host, owner);
                    completion.SetResult(Tuple.Create(result, host.ExtractResultFromActiveItem()));
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            });
            return completion.Task;
        }

        public async Task<bool?> ShowQuestionForm(string message, string caption, bool doNotShowOptionVisible, bool isHtml)
        {
            IDialogControllable questionForm = DependencyInjectionHelper.GetTypeInstance<IQuestionFormControlViewModelFactory>()
                .CreateViewModel(message, caption, doNotShowOptionVisible, isHtml);
            Tuple<bool?, IReturnedResult> result = await ShowControlAsDialog(questionForm, DialogSizesPack.SizeToContent).ConfigureAwait(false);
            return result.Item1;
        }

        public async Task ShowAddDataSourceDialog(SearchHistoriesOptions options, Action<IReturnedResult> callbackAction = null)
        {
            ICustomNavigationFrameViewModel frame = _navigationFrameViewModelFactory.CreateViewModel(GetStartWizardPage(options));
            await ShowControlAsDialog(frame, DialogSizesPack.AddDataSource, callbackAction).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the operations under a task reporter shown in its own window; the reporter closes
        /// that window when they end.
        /// </summary>
        public Task ShowLoadingWindowDialog(params IOperationNotifier[] operations)
        {
            ITaskReporterViewModel reporter = _taskReporterViewModelFactory.CreateViewModel(null, true);
            ShowControlAsWindow(reporter, DialogSizesPack.SizeToContent);
            return reporter.ExecuteTaskAsync(operations);
        }

        /// <summary>
        /// Shows the error dialog over the active window; with shouldWait the task ends when the
        /// user closes it.
        /// </summary>
        public Task ShowDetailedErrorDialog(IDetailedErrorViewModel viewModel, bool shouldWait)
        {
            Task<Tuple<bool?, IReturnedResult>> shown = ShowControlAsDialog(viewModel, DialogSizesPack.ErrorWithDetails);
            return shouldWait ? shown : Task.CompletedTask;
        }

        /// <summary>
        /// An application without a splash screen factory has no splash screen to show.
        /// </summary>
        public void ShowSplashScreen()
        {
            if (_splashScreenFactory == null)
            {
                return;
            }

            var splashScreen = _splashScreenFactory.CreateViewModel();
            Execute.OnUIThread(() => _windowManager.ShowWindow(splashScreen));
        }

        public async Task ShowAdvertisementDialog(string title, string message, DialogWindowButtonsType type, string advertisementUrl)
        {
            IAdvertisementDialogViewModel dialog = DependencyInjectionHelper.GetTypeInstance<IAdvertisementDialogViewModelFactory>().CreateViewModel();
            dialog.SetParams(title, message, type, advertisementUrl);
            await ShowControlAsDialog(dialog, DialogSizesPack.SizeToContent).ConfigureAwait(false);
        }
    }
}
