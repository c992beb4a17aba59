/*
 * Runs IOperationNotifier operations either blocking or as an awaitable Task, and reports progress
 * and a Status text. It joins ITaskReporter with IHasBackgroundTask, and SetTokenSource replaces
 * the cancellation source the task uses.
 */
using System.Threading;
using System.Threading.Tasks;
using EvidenceCenter.Launcher.Helpers;

namespace EvidenceCenter.Launcher.ViewModel.Progress
{
    public interface ITaskReporterViewModel : ITaskReporter, IHasBackgroundTask
    {
        void ResetProgress();
        void ExecuteTask(params IOperationNotifier[] operations);
        Task ExecuteTaskAsync(params IOperationNotifier[] operations);

        void SetTokenSource(CancellationTokenSource tokenSource);

        string Status { get; }
        void SetLoadingActions(params IOperationNotifier[] loadingActions);
    }
}
