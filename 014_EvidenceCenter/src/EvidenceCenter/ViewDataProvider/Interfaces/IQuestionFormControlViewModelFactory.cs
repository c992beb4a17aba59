/*
 * Creates a question dialog view model from the same four arguments as
 * IQuestionForm.UpdateModelType.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IQuestionFormControlViewModelFactory
    {
        IDialogControllable CreateViewModel(string message, string caption, bool doNotShowOptionVisible, bool isHtml);
    }
}
