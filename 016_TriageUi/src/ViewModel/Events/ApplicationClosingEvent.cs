/*
 * An empty message that ProgressDisplayViewModel registers for, and cancels running work when it
 * receives it.
 */
namespace Triage.Ui.ViewModel.Events
{
    public class ApplicationClosingEvent
    {
    }
}
