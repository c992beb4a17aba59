/*
 * Builds question dialogs by calling the supplied delegate for a form, setting its message and
 * caption, and returning it as a dialog controller.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public class QuestionFormControlViewModelFactory : IQuestionFormControlViewModelFactory
    {
        private readonly Func<IQuestionForm> _func;

        public QuestionFormControlViewModelFactory(Func<IQuestionForm> func)
        {
            _func = func;
        }

        public IDialogControllable CreateViewModel(string message, string caption,
            bool doNotShowOptionVisible, bool isHtml)
        {
            // The delegate runs on every request, so it decides whether forms are new or reused.
            var questionForm = _func();
            questionForm.UpdateModelType(message, caption, doNotShowOptionVisible, isHtml);
            return questionForm;
        }
    }
}
