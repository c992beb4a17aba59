/*
 * Base for step actions. SetStep, called from TutorialStep.UpdateAction, stores the owning step in
 * the protected _step so that subclasses can read and change that step's state in their hooks.
 */
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;

namespace Base.Ui.WPF.Model.Tutorial
{
    public abstract class TutorialStepAction: ITutorialStepAction
    {
        #region private fields

        protected TutorialStep _step;

        #endregion

        #region properties

        public abstract string ElementId { get; set;  }

        #endregion

        #region abstract methods

        public abstract bool CanShowNext();

        public abstract void OnStepEntering();

        public abstract void OnStepEntered();

        public abstract void OnStepLeaved();

        #endregion
        
        public void SetStep(TutorialStep tutorialStep)
        {
            _step = tutorialStep;
        }
    }
}
