/*
 * Blocks mouse interaction with the target element while its step is active. It turns hit testing
 * off on entering and back on when leaving, and never holds back the Next action.
 */
using System.Windows;

namespace Base.Ui.WPF.Model.Tutorial;

public class DisableClickAreaAction : TutorialStepActionBase<FrameworkElement>
{
    public DisableClickAreaAction(string elementId) : base(elementId) { }

    public override void OnStepEntering()
    {
        var element = this.Element;

        if (element is null)
            return;

        element.IsHitTestVisible = false;
    }

    public override void OnStepLeaved()
    {
        var element = this.Element;

        if (element is null)
            return;
        
        element.IsHitTestVisible = true;
    }

    public override bool CanShowNext()
    {
        return true;
    }
}
