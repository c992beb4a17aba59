/*
 * A WPF view model for the tutorial panel that receives tutorial lifecycle events through the
 * messenger and mirrors the current tutorial runner's step into bindable properties and commands.
 * StartScenario resets the panel, hooks the runner's StepChanged event and starts the runner. From
 * then on, each step change refreshes the title, message, order, error text and focus hint. Cancel
 * and finish events, a null step, or a runner that declines to start all tear the panel down
 * through Reset, and sometimes through DisposeTutorial, which also closes the runner via
 * TutorialHelper. Start and panel-changed events are only honoured once SetIsMainWindowPanel(true)
 * has been called. The registrations made in the constructor stay until Unsubscribe is called.
 */
using System.Windows.Input;
using Base.ViewDataProvider.Results.Enums;
using System.Windows;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.Model.Tutorial;
using Base.Ui.WPF.ViewModel.Enums;
using Fennetor.Ui.Localization.View.Commands;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Ui.WPF.ViewModel;
using System;
using Base.Ui.WPF.ViewModel.Interfaces;
using Fennetor.Core.Logging;
using Base.ViewDataProvider;

namespace Base.Ui.WPF.ViewModel.Tutorial
{
    public class TutorialPanelViewModel : ViewModelBase, ITutorialPanelViewModel, IPlacementAware,
        IRecipient<TutorialStartedEvent>,
        IRecipient<TutorialPanelChangedEvent>,
        IRecipient<TutorialFinishedEvent>,
        IRecipient<TutorialCanceledEvent>,
        IRecipient<DialogContentChangedEvent>,
        IRecipient<TutorialStepInfoChangedEvent>
    {
        #region Private

        private bool _isPanelVisible;
        private string _stepTitle;
        private string _stepMessage;
        private string _errorMessage;
        private bool _isFinishStep;
        private FrameworkElement _controlToAttention;
        private ITutorialRunner _tutorialRunner;
        private TutorialPopupPlacement _placement;
        private TutorialPopupPlacement _actualPlacement;
        private bool _isStepInfoVisible;
        private string _stepOrder;
        private bool _isNextFocused;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers this instance for all six event types; messages keep arriving until
        /// Unsubscribe removes the same six registrations.
        /// </summary>
        public TutorialPanelViewModel()
        {
            MessengerHelper.Register<TutorialStartedEvent>(this);
            MessengerHelper.Register<TutorialPanelChangedEvent>(this);
            MessengerHelper.Register<TutorialFinishedEvent>(this);
            MessengerHelper.Register<TutorialCanceledEvent>(this);
            MessengerHelper.Register<DialogContentChangedEvent>(this);
            MessengerHelper.Register<TutorialStepInfoChangedEvent>(this);
        }
        
        #endregion
        #region Private methods

        /// <summary>
        /// Detaches StepChanged before clearing the runner so the old runner can no longer push
        /// steps into this view model, then hides the panel and info popup and puts ActualPlacement
        /// back to Center.
        /// </summary>
        private void Reset()
        {
            if (TutorialRunner != null)
                TutorialRunner.StepChanged -= StepChanged;

            TutorialRunner = null;
            ActualPlacement = TutorialPopupPlacement.Center;
            ControlToAttention = null;
            IsPanelVisible = false;
            IsInfoPopupVisible = false;
        }

        /// <summary>
        /// Step has been changed.
        /// Update the current step data.
        /// </summary>
        private void StepChanged(object sender, TutorialStep step)
        {
            // The runner signals the end of its steps with a null step, which clears the panel
            // without calling DisposeTutorial.
            if (step == null)
            {
                Reset();
                return;
            }

            IsFinishStep = TutorialRunner.IsFinishStep;

            StepTitle = step.Title;
            StepMessage = step.Message;
            // The step order label appears only on middle steps; on the first and finish steps it
            // is null.
            StepOrder = !TutorialRunner.IsFirstStep && !TutorialRunner.IsFinishStep ? 
                TutorialRunner.StepOrder : null;
            ErrorMessage = step.ErrorMessage;
            // Next gets focus only when the step expects a Next click on the panel and it is not
            // the finish step.
            IsNextFocused = !TutorialRunner.IsFinishStep 
                            && step.Type == StepType.TutorialPanelNextClick;
        }

        #endregion

        public bool IsNextFocused
        {
            get => _isNextFocused;
            set => SetAndNotify(ref _isNextFocused, value);
        }

        /// <summary>
        /// Tutorial runner for this view model.
        /// </summary>
        public ITutorialRunner TutorialRunner
        {
            get => _tutorialRunner;
            set => SetAndNotify(ref _tutorialRunner, value);
        }

        public FrameworkElement ControlToAttention
        {
            get => _controlToAttention;
            set => SetAndNotify(ref _controlToAttention, value);
        }

        /// <summary>
        /// Only a panel flagged as the main window panel reacts to TutorialStartedEvent and
        /// TutorialPanelChangedEvent; the other events are handled whatever the flag.
        /// </summary>
        public bool IsMainWindowPanel { get; private set; }

        public void SetIsMainWindowPanel(bool isMainWindowPanel) => IsMainWindowPanel = isMainWindowPanel;

        public void Unsubscribe()
        {
            MessengerHelper.Unregister<TutorialStartedEvent>(this);
            MessengerHelper.Unregister<TutorialPanelChangedEvent>(this);
            MessengerHelper.Unregister<TutorialFinishedEvent>(this);
            MessengerHelper.Unregister<TutorialCanceledEvent>(this);
            MessengerHelper.Unregister<DialogContentChangedEvent>(this);
            MessengerHelper.Unregister<TutorialStepInfoChangedEvent>(this);
        }

        #region Properties

        public bool IsPanelVisible
        {
            get => _isPanelVisible;
            set => SetAndNotify(ref _isPanelVisible, value);
        }

        /// <summary>
        /// Backed by _isStepInfoVisible; only Reset changes it in this class.
        /// </summary>
        public bool IsInfoPopupVisible
        {
            get => _isStepInfoVisible;
            set => SetAndNotify(ref _isStepInfoVisible, value);
        }

        public string StepTitle
        {
            get => _stepTitle;
            set => SetAndNotify(ref _stepTitle, value);
        }

        public string StepMessage
        {
            get => _stepMessage;
            set => SetAndNotify(ref _stepMessage, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetAndNotify(ref _errorMessage, value);
        }

        public bool IsFinishStep
        {
            get => _isFinishStep;
            set => SetAndNotify(ref _isFinishStep, value);
        }

        public TutorialPopupPlacement Placement
        {
            get => _placement;
            set => SetAndNotify(ref _placement, value);
        }

        public TutorialPopupPlacement ActualPlacement
        {
            get => _actualPlacement;
            set => SetAndNotify(ref _actualPlacement, value);
        }

        public string StepOrder
        {
            get => _stepOrder;
            set => SetAndNotify(ref _stepOrder, value);
        }

        /// <summary>
        /// A new RelayCommand is created on every read; cancelling needs an active step that is not
        /// the finish step.
        /// </summary>
        public ICommand CancelCommand => new RelayCommand<object>(OnCancelClick, CanCancel);
        private bool CanCancel(object obj) => TutorialRunner?.ActualStep != null && !TutorialRunner.IsFinishStep;

        private void OnCancelClick(object obj)
        {
            TutorialHelper.CancelTutorial();
        }

        public ICommand FinishCommand => new RelayCommand<object>(OnFinishClick);
        
        /// <summary>
        /// This instance is itself registered for TutorialFinishedEvent, so this send comes back
        /// through the finished handler below.
        /// </summary>
        private void OnFinishClick(object obj)
        {
            MessengerHelper.Send(new TutorialFinishedEvent());
        }

        public ICommand NextCommand => new RelayCommand<object>(OnNextClick, CanNext);

        /// <summary>
        /// Next is disabled without a runner, on the finish step, or without an active step.
        /// </summary>
        private bool CanNext(object obj)
        {
            if (TutorialRunner == null || TutorialRunner.IsFinishStep)
            {
                return false;
            }

            if (TutorialRunner.ActualStep == null)
            {
                return false;
            }

            // A step without a StepAction uses its ShowNextButton flag; otherwise the action's
            // CanShowNext decides. For example, a step whose action reports false keeps Next
            // disabled even if ShowNextButton is true.
            switch (TutorialRunner.ActualStep.StepAction)
            {
                case null:
                    return TutorialRunner.ActualStep.ShowNextButton;
                default:
                    return TutorialRunner.ActualStep.StepAction.CanShowNext();
            }
        }

        private void OnNextClick(object obj)
        {
            TutorialRunner.NextStep(false, forceNext: true);
        }

        public ICommand PreviousCommand => new RelayCommand<object>(OnPreviousClick, CanPrevious);

        /// <summary>
        /// Previous is offered only on Info steps, only when the runner reports a previous step on
        /// the current window, and never on the first or finish step.
        /// </summary>
        private bool CanPrevious(object obj)
        {
            if (TutorialRunner == null || TutorialRunner.IsFirstStep || TutorialRunner.IsFinishStep)
            {
                return false;
            }

            switch (TutorialRunner.ActualStep)
            {
                case null:
                    return false;
                default:
                    return TutorialRunner.ActualStep.Type == StepType.Info
                           && TutorialRunner.PreviousStepOnActualWindow;
            }
        }

        private void OnPreviousClick(object obj)
        {
            TutorialRunner.PreviousStep();
        }

        public ICommand NextTutorialCommand => new RelayCommand<object>(OnNextTutorial, CanNextTutorial);

        /// <summary>
        /// Offered only on the finish step, when TutorialHelper has another tutorial and the user's
        /// choice was NextTutorial.
        /// </summary>
        private bool CanNextTutorial(object obj)
        {
            if (TutorialRunner == null || TutorialRunner.ActualStep == null)
            {
                return false;
            }

            if (!TutorialRunner.IsFinishStep || !TutorialHelper.HasNextTutorial)
            {
                return false;
            }

            switch (TutorialHelper.TutorialChoice)
            {
                case AskForTutorialResult.NextTutorial:
                    return true;
                default:
                    return false;
            }
        }

        private void OnNextTutorial(object obj)
        {
            // Options are updated before the next tutorial is started.
            TutorialHelper.UpdateOptions();
            TutorialHelper.StartNextTutorial();
        }
        
        #endregion

        #region Receive messages

        /// <summary>
        /// Tutorial is started.
        /// </summary>
        public void Receive(TutorialStartedEvent message)
        {
            // A panel that is not the main window panel ignores starts, so only one panel drives
            // the runner.
            if (!IsMainWindowPanel)
                return;

            if (message == null)
            {
                return;
            }

            var runner = message.Runner;

            StartScenario(runner);
        }


        /// <summary>
        /// Start the scenario
        /// </summary>
        public void StartScenario(ITutorialRunner runner)
        {
            // Reset runs before the null check, so a start message with no runner still detaches
            // any previous runner and hides the panel.
            Reset();

            if(runner == null)
                return;

            try
            {
                this.TutorialRunner = runner;
                this.TutorialRunner.StepChanged += StepChanged;
                // The runner's Start result sets panel visibility; false means the tutorial did
                // not start, and DisposeTutorial closes it. Exceptions from attaching or starting
                // are logged and not rethrown.
                IsPanelVisible = this.TutorialRunner.Start(this);

                if (!IsPanelVisible)
                {
                    DisposeTutorial();
                }
            }
            catch (Exception e)
            {
                LogProvider.GetLogger().LogError("Captured exception on tutorial start", e);
            }
        }

        /// <summary>
        /// Tutorial panel is changed
        /// </summary>
        public void Receive(TutorialPanelChangedEvent message)
        {
            if (!IsMainWindowPanel)
                return;

            // Any panel change shows the panel and retargets it; ActualPlacement is not touched
            // here.
            IsPanelVisible = true;

            Placement = message.Placement;
            ControlToAttention = message.ControlToAttention;
        }

        /// <summary>
        /// Tutorial canceled.
        /// Dispose the tutorial and hide the Tutorial Panel.
        /// </summary>
        public void Receive(TutorialCanceledEvent message)
        {
            DisposeTutorial();
        }

        /// <summary>
        /// Tutorial finished.
        /// Start the next tutorial when tutorials run sequentially, otherwise dispose the tutorial.
        /// </summary>
        public void Receive(TutorialFinishedEvent message)
        {
            // In sequential mode on the Home scenario, while the Dashboard screen is still unseen,
            // the next tutorial is started instead of disposing. The panel is not reset on that
            // path. In every other case the tutorial is disposed.
            if (TutorialHelper.TutorialChoice == AskForTutorialResult.RunTutorialsSequentially
                && !TutorialHelper.IsScreenSeen(TutorialElementIDs.Dashboard)
                && TutorialHelper.ActualScenarioType == TutorialScenarioType.Home)
            {
                TutorialHelper.StartNextTutorial();
                return;
            }

            DisposeTutorial();
        }

        public void Receive(DialogContentChangedEvent message)
        {
            // Forwarded only while a runner is attached; with no runner the event is ignored.
            TutorialRunner?.DialogContentChanged();
        }

        /// <summary>
        /// Disposes the resources of the runner. Resets all opened popups.
        /// </summary>
        private void DisposeTutorial()
        {
            // Reset comes first, so StepChanged is already detached when TutorialHelper closes the
            // runner.
            Reset();
            
            // Close Tutorial
            TutorialHelper.CloseRunner();

            TutorialHelper.UpdateOptions();
        }

        public void Receive(TutorialStepInfoChangedEvent message)
        {
            // This overrides the current step's error text until the next StepChanged replaces it
            // with that step's ErrorMessage.
            ErrorMessage = message.ErrorMessage;
        }

        #endregion
    }
}
