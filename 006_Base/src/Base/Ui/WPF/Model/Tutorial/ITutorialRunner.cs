/*
 * Contract for stepping through tutorial scenarios: starting with a placement-aware panel, moving
 * forward or back, reporting position and step order, and chaining to the next scenario.
 */
using System;

namespace Base.Ui.WPF.Model.Tutorial
{
    public interface ITutorialRunner
    {
        bool NextStep(bool includeUnloaded, bool forceNext);
        bool PreviousStep();
        void Close();
        TutorialStep ActualStep { get; }
        TutorialScenario ActualScenario { get; }
        bool IsFinishStep { get;  }
        bool IsFirstStep { get; }
        bool CanNextStep();
        /// <summary>
        /// A settable delegate property, not an event, so assigning it replaces any handler set
        /// earlier.
        /// </summary>
        EventHandler<TutorialStep> StepChanged { get; set; }
        bool HasNextScenario { get; }
        bool Start(IPlacementAware panelViewModel);
        bool PreviousStepOnActualWindow { get;  }
        bool StartNextScenario();
        string StepOrder { get; }
        void DialogContentChanged();
    }
}
