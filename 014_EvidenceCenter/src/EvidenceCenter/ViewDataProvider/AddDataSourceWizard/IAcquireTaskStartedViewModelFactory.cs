/*
 * Creates the task-started view model; all three strings are optional and default to null.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IAcquireTaskStartedViewModelFactory
    {
        IAcquireTaskStartedViewModel CreateViewModel(string acquireSource = null, string acquisitionStateMessage = null, string taskMessage = null);
    }
}
