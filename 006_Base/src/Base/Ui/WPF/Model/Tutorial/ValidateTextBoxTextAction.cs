/*
 * Lets the tutorial move on only when the bound TextBox has no validation error and holds
 * non-blank text. If the TextBox can't be found, it defers to the base, which refuses.
 */
using System.Windows.Controls;

namespace Base.Ui.WPF.Model.Tutorial;

public class ValidateTextBoxTextAction : TutorialStepActionBase<TextBox>
{
    public override bool CanShowNext()
    {
        var element = this.Element;
        if (element != null)
        {
            if (Validation.GetHasError(element))
                return false;

            return !string.IsNullOrWhiteSpace(element.Text);
        }

        return base.CanShowNext();
    }

    public ValidateTextBoxTextAction(string elementId) : base(elementId)
    {
    }
}
