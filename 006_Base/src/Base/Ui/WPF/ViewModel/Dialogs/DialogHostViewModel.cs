/*
 * Hosts a dialog window around a content view model held as ActiveItem and relays messenger events
 * between that content and the window. Callers configure the host through SetDialogWindowParams,
 * SetActiveItem and SetCallbackAction, and the first view load subscribes to DialogResult messages
 * keyed by the content's ModelGuid. Most messages are matched against the content's InstanceGuid
 * stored in _dialogInstanceGuid, so several open dialogs can share one messenger. Window closes go
 * through RequestCloseOnUIThread, and window placement is saved and loaded under a container name
 * built from the content's settings container.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Fennetor.Core.Logging;
using Fennetor.Ui.Localization.View.Commands;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.View.Dialogs;
using Base.Ui.WPF.ViewModel.Interfaces;
using Base.ViewDataProvider.Options;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.Ui.WPF.Interface;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.Ui.WPF.ViewModel.ReturnedResult;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Stylet;
using IViewModelBase = EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase;

namespace Base.Ui.WPF.ViewModel.Dialogs
{
    public class DialogHostViewModel : ViewModelBase, IWindowWithOptions, IDialogHostViewModel,
        IRecipient<DialogResult>,
        IRecipient<HideDialogEvent>,
        IRecipient<DialogChangeActiveItemEvent>,
        IRecipient<BringWindowToTheFrontEvent>,
        IRecipient<WindowClosedEvent>,
        IRecipient<ClosedDataContextEvent>,
        IRecipient<CloseDialogEvent>
    {
        public ITutorialPanelViewModel TutorialPanel => _tutorialPanel;

        public DialogSizesPack Sizes
        {
            get => _sizes;
            set => SetAndNotify(ref _sizes, value);
        }

        public ICommand AboutDialogCommand
        {
            get => _aboutDialogCommand;
            set => SetAndNotify(ref _aboutDialogCommand, value);
        }

        /// <summary>
        /// Falls back to the enum's default value when the active item is not an
        /// IDialogControllable.
        /// </summary>
        public DialogWindowButtonsType DialogButtonsType => DialogControllable?.DialogWindowButtonsType ?? default (DialogWindowButtonsType);

        public bool ShowSettingsButton => false;

        private IDialogControllable DialogControllable => ActiveItem as IDialogControllable;

        public bool ShowResetToDefault => DialogControllable?.CanResetToDefault ?? false;

        /// <summary>
        /// True when there is no controllable content or its IsFirstButtonDisabled is not true;
        /// only an explicit true disables the button.
        /// </summary>
        public bool IsOkEnabled => DialogControllable?.IsFirstButtonDisabled != true;

        /// <summary>
        /// Returns true unless the content reports the second button disabled, the same sense as
        /// IsOkEnabled; the third-button property below works the same way.
        /// </summary>
        public bool IsSecondButtonDisabled => DialogControllable?.IsSecondButtonDisabled != true;

        public bool IsThirdButtonDisabled => DialogControllable?.IsThirdButtonDisabled != true;

        public bool AdaptableSize
        {
            get => _adaptableSize;
            set => _adaptableSize = value;
        }

        /// <summary>
        /// The DialogResult subscription is keyed by ModelGuid, so it can only be made once content
        /// exists; with no ActiveItem at first load no such subscription is made here.
        /// </summary>
        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            if (ActiveItem != null)
            {
                MessengerHelper.Register<DialogResult, Guid>(this, ActiveItem.ModelGuid);
                ((IScreenState) ActiveItem).Closed += ActiveItem_Closed;
            }
        }

        /// <summary>
        /// Closing the content closes the window with the content's IsValid as dialog result, but
        /// only while no replacement arrived through DialogChangeActiveItemEvent; once
        /// _newActiveItem is set it stays set, so later content closes leave the window open.
        /// </summary>
        private void ActiveItem_Closed(object sender, CloseEventArgs e)
        {
            if (_newActiveItem == null)
            {
                RequestCloseOnUIThread(ActiveItem?.IsValid);
            }
        }

        /// <summary>
        /// Cancels the content's background task when the host closes, if the content implements
        /// IHasBackgroundTask and has a token source.
        /// </summary>
        protected override void OnClose()
        {
            _dialogPart = ActiveItem as IHasBackgroundTask;
            _dialogPart?.TokenSource?.Cancel();
        }

        public void SetCallbackAction(Action<IReturnedResult> action = null)
        {
            _action = action;
        }

        public IReturnedResult ExtractResultFromActiveItem()
        {
            return ActiveItem?.ExtractResult;
        }

        /// <summary>
        /// Only messages from this dialog's content are handled. The window closes for every
        /// matching message, failed ones included, while the callback runs only for a successful
        /// message with a non-null Result and receives the whole message as the returned result.
        /// </summary>
        public void Receive(DialogResult message)
        {
            if (message.SenderInstanceGuid != _dialogInstanceGuid)
            {
                return;
            }

            RequestCloseOnUIThread(null);

            if (!message.DialogSuccessful)
            {
                return;
            }

            if (message.Result == null)
            {
                return;
            }

            _action?.Invoke(message);
        }

        public void Receive(CloseDialogEvent message)
        {
            if (message.DialogInstanceGuid == _dialogInstanceGuid)
            {
                RequestCloseOnUIThread();
            }
        }

        public void Receive(HideDialogEvent message)
        {
            // Only hides the window; a BringWindowToTheFrontEvent for the same content shows it
            // again.
            if (message.DialogInstanceGuid == _dialogInstanceGuid)
            {
                ((DialogHostView) View)?.Hide();
            }
        }

        private static string GetWindowOptionsContainerName(IViewModelBase viewModel)
        {
            // For example, a settings container named "Export" yields "Export_WindowOptions".
            return viewModel.SettingsContainerName + WindowOptionsNameFilePostfix;
        }

        public void SetActiveItem(IDialogControllable dialogControllable)
        {
            ActiveItem = dialogControllable as IViewModelBase;
        }

        /// <summary>
        /// Must run before SaveWindowOptions or LoadWindowOptions, since it sets the container name
        /// they use, and before DialogResult or CloseDialogEvent messages arrive, since it sets the
        /// Guid they are matched against. Non-modal dialogs additionally close on any
        /// ClosedDataContextEvent.
        /// </summary>
        public void SetDialogWindowParams(IViewModelBase contentViewModel, bool notModal = false, Action onAboutClicked = null)
        {
            if (contentViewModel != null)
            {
                _windowSettingsContainerName = GetWindowOptionsContainerName(contentViewModel);
                _dialogInstanceGuid = contentViewModel.InstanceGuid;
            }

            if (notModal) MessengerHelper.Register<ClosedDataContextEvent>(this);
            if (onAboutClicked != null)
            {
                AboutDialogCommand = new RelayCommand<Window>(param => onAboutClicked());
            }
        }

        /// <summary>
        /// Moves the DialogResult subscription from the old item's ModelGuid to the new one before
        /// swapping ActiveItem, so results from the replaced content no longer reach this host.
        /// </summary>
        public void Receive(DialogChangeActiveItemEvent message)
        {
            _newActiveItem = message.NewActiveItem;
            ResubscribeEventAggregator(ActiveItem);
            ActiveItem = (IViewModelBase) _newActiveItem;
            Trace.WriteLine($"{((IScreen) ActiveItem).DisplayName} got activated in dialog");
        }

        private void ResubscribeEventAggregator(IViewModelBase oldActiveItem)
        {
            {
                MessengerHelper.Unregister<DialogResult, Guid>(this, oldActiveItem.ModelGuid);
                MessengerHelper.Register<DialogResult, Guid>(this, ((IViewModelBase) _newActiveItem).ModelGuid);
            }
        }

        public void SaveWindowOptions(BaseWindowOptions options)
        {
            // Stores under the container name set by SetDialogWindowParams, with the call wrapped
            // in SafeExecutor.Execute.
            SafeExecutor.Execute(() => _optionsSaver.StoreContainerOptions(options, _windowSettingsContainerName), null, null);
        }

        public BaseWindowOptions LoadWindowOptions()
        {
            return SafeExecutor.Execute<BaseWindowOptions>(LoadActiveItemWindowOptions, null, null, null);
        }

        private BaseWindowOptions LoadActiveItemWindowOptions()
        {
            // With no content there is nothing to load options for, so null is returned.
            if (ActiveItem == null)
            {
                return null;
            }

            return _optionsSaver.LoadOptions<BaseWindowOptions>(_windowSettingsContainerName);
        }

        /// <summary>
        /// Each new controllable content gets its property changes forwarded to the host's button
        /// properties and its close requests turned into a window close carrying the requested
        /// result.
        /// </summary>
        protected override void ChangeActiveItem(IViewModelBase newItem, bool closePrevious)
        {
            base.ChangeActiveItem(newItem, closePrevious);
            if (DialogControllable is IViewModelBase viewModel)
            {
                viewModel.PropertyChanged += VmbPropertyChanged;
                DialogControllable.RequestDialogCloseEvent += RequestDialogCloseEvent;
            }
        }

        private void RequestDialogCloseEvent(object sender, RequestDialogCloseArgs args)
        {
            RequestCloseOnUIThread(args.Result);
        }

        private void VmbPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null or empty property name is ignored rather than treated as a change of every
            // property.
            if (string.IsNullOrEmpty(e.PropertyName)) return;
            switch (e.PropertyName)
            {
                case nameof(DialogControllable.IsFirstButtonDisabled):
                    OnPropertyChanged(nameof(IsOkEnabled));
                    break;
                case nameof(DialogControllable.IsSecondButtonDisabled):
                    OnPropertyChanged(nameof(IsSecondButtonDisabled));
                    break;
                case nameof(DialogControllable.IsThirdButtonDisabled):
                    OnPropertyChanged(nameof(IsThirdButtonDisabled));
                    break;
                case nameof(DialogControllable.CanResetToDefault):
                    OnPropertyChanged(nameof(ShowResetToDefault));
                    break;
                case nameof(DialogControllable.DialogWindowButtonsType):
                    OnPropertyChanged(nameof(DialogButtonsType));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Acts only when the closed window's Guid matches the active item's InstanceGuid; with no
        /// active item the nullable comparison is false and nothing happens.
        /// </summary>
        public void Receive(WindowClosedEvent closedEvent)
        {
            var instanceGuid = closedEvent.InstanceGuid;
            var activeItemGuied = ActiveItem?.InstanceGuid;
            bool isActive = instanceGuid == activeItemGuied;
            if (!isActive)
            {
                return;
            }

            TutorialPanel?.Unsubscribe();

            if (ActiveItem is IDialogControllable dialogControllable)
            {
                dialogControllable.OnWindowClosing();
            }
        }

        public void Receive(BringWindowToTheFrontEvent message)
        {
            // Every registered host receives this message and looks up the target window by the
            // sender's content Guid instead of using its own View.
            DialogHostView currentView = DialogHostHelper.GetDialogWithFollowingContentGuid(message.SenderInstanceGuid);
            if (currentView == null)
            {
                LogProvider.GetLogger().LogMessage("Cant find dialog by InstanceGuid for bring to front command");
                return;
            }

            // A window hidden through HideDialogEvent is shown again and a minimized one restored
            // before it is activated and focused.
            if (!currentView.IsVisible)
            {
                currentView.Show();
            }

            if (currentView.WindowState == WindowState.Minimized)
            {
                currentView.WindowState = WindowState.Normal;
            }

            currentView.Activate();
            currentView.Focus();
        }

        public void Receive(ClosedDataContextEvent message)
        {
            // Registered only for non-modal dialogs in SetDialogWindowParams; the message is not
            // matched against any Guid, so every such event closes the host.
            RequestCloseOnUIThread();
        }

        private const string WindowOptionsNameFilePostfix = "_WindowOptions";
        private readonly ITutorialPanelViewModel _tutorialPanel;
        private readonly IOptionsSaver _optionsSaver;

        /// <summary>
        /// Compared with the Guid carried by incoming messages; set from the content's InstanceGuid
        /// in SetDialogWindowParams.
        /// </summary>
        private Guid _dialogInstanceGuid;
        private string _windowSettingsContainerName;
        /// <summary>
        /// Set by DialogChangeActiveItemEvent and checked in ActiveItem_Closed to tell a content
        /// swap from a real close.
        /// </summary>
        private EvidenceCenter.Ui.WPF.ViewModel.IViewModelBase _newActiveItem;
        private IHasBackgroundTask _dialogPart;

        private DialogSizesPack _sizes;
        private ICommand _aboutDialogCommand;
        private bool _adaptableSize;
        private Action<IReturnedResult> _action;

        /// <summary>
        /// DialogResult and ClosedDataContextEvent are registered elsewhere: the first needs the
        /// content's ModelGuid as token and the second applies only to non-modal dialogs.
        /// </summary>
        public DialogHostViewModel(IOptionsSaver optionsSaver, ITutorialPanelViewModel tutorialPanel)
        {
            _optionsSaver = optionsSaver;
            _tutorialPanel = tutorialPanel;
            MessengerHelper.Register<CloseDialogEvent>(this);
            MessengerHelper.Register<HideDialogEvent>(this);
            MessengerHelper.Register<DialogChangeActiveItemEvent>(this);
            MessengerHelper.Register<BringWindowToTheFrontEvent>(this);
            MessengerHelper.Register<WindowClosedEvent>(this);
        }

        public void SetSize(DialogSizesPack sizes)
        {
            Sizes = sizes;
        }
        /// <summary>
        /// Routes the close through Stylet's Execute.OnUIThreadAsync so it can be requested from
        /// message handlers on any thread; the returned task is not awaited.
        /// </summary>
        private void RequestCloseOnUIThread(bool? dialogResult = null)
        {
            Execute.OnUIThreadAsync(() =>
            {
                RequestClose(dialogResult);
            });
        }
    }
}
