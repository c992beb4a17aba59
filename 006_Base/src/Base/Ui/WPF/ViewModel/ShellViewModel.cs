/*
 * Main window view model. It hosts the main control as its active item, copies that control's
 * display name and closing command, and creates the tutorial panel. Window options are loaded and
 * stored under one fixed name. Saving goes through the main control. Later display-name changes
 * arrive as messenger events. A tutorial starts, when available, the first time the view loads.
 */
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.ViewModel.Interfaces;
using Base.Ui.WPF.ViewModel.Tutorial;
using Base.ViewDataProvider.Options;
using Fennetor.Core.Logging;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.ViewDataProvider.Interfaces;
using System.Windows.Input;
using EvidenceCenter.Ui.WPF.Interface;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using Stylet;
using ViewModelBase = EvidenceCenter.Ui.WPF.ViewModel.ViewModelBase;

namespace Base.Ui.WPF.ViewModel
{
    public sealed class ShellViewModel : ViewModelBase, IWindowWithOptions, IRecipient<MainWindowDisplayNameUpdatedEvent>, IShellViewModel
    {
        private readonly IOptionsSaver _optionsSaver;
        private readonly IMainControlViewModel _mainControl;

        /// <summary>
        /// Loading and saving both use this key, so the two stay paired.
        /// </summary>
        private const string OptionsName = "MainWindowOptions";

        public ShellViewModel(IMainControlViewModel mainControl, IOptionsSaver optionsSaver, ITutorialPanelViewModelFactory tutorialPanelFactory)
        {
            // The main window's panel is the one that takes up a started tour.
            TutorialPanel = tutorialPanelFactory.CreateViewModel();
            (TutorialPanel as TutorialPanelViewModel)?.SetIsMainWindowPanel(true);
            _optionsSaver = optionsSaver;
            _mainControl = mainControl;
            ActiveItem = mainControl;
            // The name is copied only once here. Later updates come only through Receive.
            DisplayName = mainControl.DisplayName;

            // Closing the window runs the main control's command, not logic of the shell's own.
            WindowClosingCommand = mainControl.WindowClosingCommand;
            // Registering this instance is what routes MainWindowDisplayNameUpdatedEvent messages
            // to Receive.
            MessengerHelper.Register<MainWindowDisplayNameUpdatedEvent>(this);
        }

        public ICommand WindowClosingCommand { get; }

        public ITutorialPanelViewModel TutorialPanel { get; }

        /// <summary>
        /// Tours start with the main window, and only when the program was started with the
        /// -tutorial switch.
        /// </summary>
        protected override void OnFirstTimeViewLoaded()
        {
            // The base handling runs first, before a tour may start.
            base.OnFirstTimeViewLoaded();
            if (TutorialHelper.IsTutorialAvailable)
                TutorialHelper.StartTutorial();
        }

        public BaseWindowOptions LoadWindowOptions()
        {
            // The options are loaded as MainWindowOptions and returned through the
            // BaseWindowOptions type. The load runs inside AttemptMethod.Call.
            return AttemptMethod.Call(() => _optionsSaver.LoadOptions<MainWindowOptions>(OptionsName, false));
        }

        /// <summary>
        /// The main control turns the window's base options into the container that gets stored
        /// under OptionsName.
        /// </summary>
        public void SaveWindowOptions(BaseWindowOptions options) =>
    AttemptMethod.Call(() => _optionsSaver.StoreContainerOptions(_mainControl.GetMainWindowOptions(options),
    OptionsName, false));

        /// <summary>
        /// Each message overwrites the title with its DisplayName.
        /// </summary>
        public void Receive(MainWindowDisplayNameUpdatedEvent message) => DisplayName = message.DisplayName;
    }
}
