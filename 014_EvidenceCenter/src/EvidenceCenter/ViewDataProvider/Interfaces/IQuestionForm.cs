/*
 * Question dialog whose message, caption, do-not-show option visibility and HTML mode can be
 * reset.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IQuestionForm : IDialogControllable
    {
        void UpdateModelType(string message, string caption, bool doNotShowOptionVisible, bool isHtml);
    }
}
