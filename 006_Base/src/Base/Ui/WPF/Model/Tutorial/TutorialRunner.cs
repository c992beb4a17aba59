using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;

namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// Walks through the steps of a list of scenarios. Each step is entered and left through its
    /// own hooks; the panel follows StepChanged, and a null step there means the tour is over.
    /// </summary>
    public class TutorialRunner : ITutorialRunner
    {
        private readonly List<TutorialScenario> _scenarios;
        private readonly IVisualElementManager _visualElementManager;
        private readonly IWindowManager _windowManager;
        private readonly ITutorialPanelNavigator _tutorialPanelNavigator;
        private readonly Window _shellWindow;

        private int _scenarioIndex;
        private int _stepIndex = -1;

        public TutorialRunner(List<TutorialScenario> scenarios, IVisualElementManager visualElementManager,
            IWindowManager windowManager, ITutorialPanelNavigator tutorialPanelNavigator, Window shellWindow)
        {
            _scenarios = scenarios;
            _visualElementManager = visualElementManager;
            _windowManager = windowManager;
            _tutorialPanelNavigator = tutorialPanelNavigator;
            _shellWindow = shellWindow;
        }

        public EventHandler<TutorialStep> StepChanged { get; set; }

        public TutorialScenario ActualScenario =>
            _scenarioIndex >= 0 && _scenarioIndex < _scenarios.Count ? _scenarios[_scenarioIndex] : null;

        public TutorialStep ActualStep
        {
            get
            {
                var steps = ActualScenario?.Steps;
                return steps != null && _stepIndex >= 0 && _stepIndex < steps.Count ? steps[_stepIndex] : null;
            }
        }

        /// <summary>
        /// Home when no scenario is running.
        /// </summary>
        public TutorialScenarioType ActualScenarioType => ActualScenario?.Type ?? TutorialScenarioType.Home;

        public bool IsFirstStep => _stepIndex <= 0;

        /// <summary>
        /// The last step of a scenario is its finish step.
        /// </summary>
        public bool IsFinishStep => ActualScenario != null && _stepIndex == ActualScenario.Steps.Count - 1;

        public bool IsInfoStep => ActualStep?.IsInfoStep ?? false;

        /// <summary>
        /// A following scenario exists and can run now (see TutorialScenario.IsAvailable).
        /// </summary>
        public bool HasNextScenario => _scenarios.Skip(_scenarioIndex + 1).Any(scenario => scenario.IsAvailable);

        /// <summary>
        /// "n/m" over the steps between the opening and the finish step; the panel hides it on
        /// those two.
        /// </summary>
        public string StepOrder => ActualScenario == null ? null : $"{_stepIndex}/{ActualScenario.Steps.Count - 2}";

        /// <summary>
        /// The previous step's control is in the window that shows the current one, so going back
        /// needs no window change.
        /// </summary>
        public bool PreviousStepOnActualWindow
        {
            get
            {
                if (IsFirstStep || ActualScenario == null)
                {
                    return false;
                }

                var previous = ActualScenario.Steps[_stepIndex - 1];
                return ReferenceEquals(GetStepWindow(previous), GetStepWindow(ActualStep));
            }
        }

        public bool Start(IPlacementAware panelViewModel)
        {
            if (ActualScenario == null)
            {
                return false;
            }

            _tutorialPanelNavigator.SetPanel(panelViewModel);
            _windowManager.WindowActivationChanged += OnWindowActivationChanged;
            return EnterScenario();
        }

        public bool CanNextStep()
        {
            var step = ActualStep;
            if (step == null || IsFinishStep)
            {
                return false;
            }

            return step.StepAction?.CanShowNext() ?? step.ShowNextButton;
        }

        /// <summary>
        /// Without forceNext the step must allow Next; includeUnloaded lets the next step point at
        /// a control that is not loaded yet.
        /// </summary>
        public bool NextStep(bool includeUnloaded, bool forceNext)
        {
            if (ActualStep == null || IsFinishStep)
            {
                return false;
            }

            if (!forceNext && !CanNextStep())
            {
                return false;
            }

            ActualStep.OnStepLeaved();
            _stepIndex++;
            return EnterStep(includeUnloaded);
        }

        public bool PreviousStep()
        {
            if (ActualStep == null || IsFirstStep)
            {
                return false;
            }

            ActualStep.OnStepLeaved();
            _stepIndex--;
            return EnterStep(false);
        }

        public bool StartNextScenario()
        {
            int next = _scenarios.FindIndex(_scenarioIndex + 1, scenario => scenario.IsAvailable);
            if (next < 0)
            {
                return false;
            }

            LeaveScenario();
            _scenarioIndex = next;
            return EnterScenario();
        }

        /// <summary>
        /// A dialog changed its content: the current step's control may have appeared, so the
        /// popup is moved to it again.
        /// </summary>
        public void DialogContentChanged()
        {
            if (ActualStep != null)
            {
                MovePopupToStep(ActualStep, false);
            }
        }

        public void Close()
        {
            _windowManager.WindowActivationChanged -= OnWindowActivationChanged;
            LeaveScenario();
            _tutorialPanelNavigator.Exit();
            StepChanged?.Invoke(this, null);
        }

        private bool EnterScenario()
        {
            var scenario = ActualScenario;
            scenario.UpdateActions();
            scenario.OnEntered();
            _stepIndex = 0;
            return EnterStep(false);
        }

        /// <summary>
        /// Leaves the current step without marking it passed, then runs the scenario's leave
        /// action.
        /// </summary>
        private void LeaveScenario()
        {
            ActualStep?.StepAction?.OnStepLeaved();
            ActualScenario?.OnLeaved();
            _stepIndex = -1;
        }

        private bool EnterStep(bool includeUnloaded)
        {
            var step = ActualStep;
            if (step == null)
            {
                return false;
            }

            step.UpdateAction();
            step.OnStepEntering();

            // An empty step only runs its action (it opens a wizard) and hands over to the next.
            if (step.IsEmptyStep)
            {
                step.OnStepEntered();
                return NextStep(true, true);
            }

            MovePopupToStep(step, includeUnloaded);
            step.OnStepEntered();
            StepChanged?.Invoke(this, step);
            return true;
        }

        private void MovePopupToStep(TutorialStep step, bool includeUnloaded)
        {
            // Steps without a control, info steps and the finish step are shown centred.
            bool centerPanel = string.IsNullOrEmpty(step.ElementId) || step.IsInfoStep || IsFinishStep;
            var visualElement = _visualElementManager.GetVisualElement(step.ElementId, includeUnloaded);
            _tutorialPanelNavigator.MoveInfoPopupTo(visualElement, centerPanel);

            if (centerPanel || visualElement != null)
            {
                _tutorialPanelNavigator.ShowStepInfoPopup();
            }
            else
            {
                _tutorialPanelNavigator.HideStepInfoPopup();
            }
        }

        /// <summary>
        /// The popup stays visible only in the window that holds the current step's control; steps
        /// without a control show in the shell window.
        /// </summary>
        private void OnWindowActivationChanged(object sender, WindowActivationChangedEventArgs args)
        {
            var step = ActualStep;
            if (step == null)
            {
                args.ShowPopup = false;
                return;
            }

            var stepWindowId = _windowManager.GetWindowId(GetStepWindow(step));
            args.ShowPopup = stepWindowId == args.WindowID;

            if (args.ShowPopup)
            {
                MovePopupToStep(step, false);
            }
        }

        private Window GetStepWindow(TutorialStep step)
        {
            if (step == null || string.IsNullOrEmpty(step.ElementId))
            {
                return _shellWindow;
            }

            return _visualElementManager.GetVisualElement(step.ElementId, true)?.Window ?? _shellWindow;
        }
    }
}
