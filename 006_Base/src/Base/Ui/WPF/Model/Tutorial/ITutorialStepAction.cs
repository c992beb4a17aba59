/*
 * Lets an element take part in a tutorial step: it gets entry and exit callbacks and decides
 * whether advancing is allowed.
 */
namespace Base.Ui.WPF.Model.Tutorial
{
    public interface ITutorialStepAction
    {
        string ElementId { get; set; }
        bool CanShowNext();
        void OnStepEntering();
        void OnStepEntered();
        void OnStepLeaved();
        void SetStep(TutorialStep tutorialStep);
    }
}
