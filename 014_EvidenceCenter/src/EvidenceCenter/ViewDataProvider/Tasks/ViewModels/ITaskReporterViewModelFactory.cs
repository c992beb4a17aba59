/*
 * Creates task reporter view models; the cancellation source defaults to null and the close-dialog
 * flag to false.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
    using System.Threading;

    public interface ITaskReporterViewModelFactory
    {
        ITaskReporterViewModel CreateViewModel(CancellationTokenSource tokenSource = null, bool shouldCloseDialog = false);
    }

}
