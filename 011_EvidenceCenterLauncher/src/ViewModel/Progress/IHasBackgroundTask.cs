/*
 * Exposes a background task's cancellation source and whether the task's result was good.
 */
using System.Threading;

namespace EvidenceCenter.Launcher.ViewModel.Progress
{
    public interface IHasBackgroundTask
    {
        CancellationTokenSource TokenSource { get; }
        
        bool IsTaskResultOk { get; }
    }
}
