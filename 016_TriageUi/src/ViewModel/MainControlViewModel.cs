using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Fennetor.UiElements.Helpers;
using Base.Ui.WPF.Helpers;
using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using Triage.Base.Ui.Results;
using CommunityToolkit.Mvvm.Input;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Events;
using Triage.Ui.ViewModel.Pages;

namespace Triage.Ui.ViewModel
{
    internal class MainControlViewModel : ViewModelBase, IMainControlViewModel
    {
        private AsyncRelayCommand<CancelEventArgs> _windowClosingCommand;
        private bool _closeConfirmed;
        /// <summary>
        /// Created on first access and then reused, so every binding shares one command instance.
        /// </summary>
        public ICommand WindowClosingCommand => _windowClosingCommand ?? (_windowClosingCommand = new AsyncRelayCommand<CancelEventArgs>(OnWindowClosing));

        public MainControlViewModel(ICustomNavigationFrameViewModelFactory customNavigationFrameViewModelFactory, 
            IHomeViewModelFactory homeViewModelFactory)
        {
            // The home page gets fresh default options before it is wrapped, so the wizard always
            // starts from an empty triage setup.
            var mainPage = homeViewModelFactory.CreateViewModel();
            mainPage.UpdateOptions(new TriageOptionsResult());
            // The home page is placed inside the navigation frame, which becomes the window's only
            // active item.
            var homeViewModel = customNavigationFrameViewModelFactory.CreateViewModel(mainPage);
            ActiveItem = homeViewModel;
            DisplayName = EvidenceCenterGui.Get().BrandManager.ProductFullNameWithBuild;
        }

        public MainWindowOptions GetMainWindowOptions(BaseWindowOptions options)
        {
            return null;
        }

        private async Task OnWindowClosing(CancelEventArgs args)
        {
            if (_closeConfirmed)
            {
                return;
            }
            var closingTask = ClosingEventHandler.Handle(args);
            // The window reads Cancel as soon as this handler yields, so the close is held here and
            // the window is closed again once the confirmation result arrives. A result that is
            // there at once (no dialog) decides this close itself: a closing window refuses Close.
            args.Cancel = !closingTask.IsCompleted || !closingTask.Result;
            // The rest of this method stays on the UI thread so the window can be closed from it.
            var canCloseApp = await closingTask;
            if (canCloseApp)
            {
                // The closing event is sent only once closing has been confirmed.
                MessengerHelper.Send(new ApplicationClosingEvent());
                _closeConfirmed = true;
                if (args.Cancel)
                    System.Windows.Application.Current?.MainWindow?.Close();
            }
        }

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            // The controller is resolved here rather than injected, and it is notified only on the
            // first view load; the two calls keep this order.
            var controller = EvidenceCenterGui.Get().DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>();
            controller.OnViewInitializeComponentsCompleted();
            controller.OnViewLoaded();
        }
    }
}
