/*
 * Progress reporting contract: a value and maximum, an indeterminate mode, a status and
 * visibility, with ReportProgress for updates.
 */
namespace EvidenceCenter.Launcher.ViewModel.Progress
{
    /// <summary>
    /// NotStarted is 0, so a default TaskStatus means nothing has run yet.
    /// </summary>
    public enum TaskStatus
    {
        NotStarted = 0,
        InProcess = 1,
        Success = 2,
        Failure = 3,
        Errors = 4,
        Canceled = 5,
        Pending = 6
    }

    public interface ITaskReporter : IViewModelBase
    {
        int ProgressValue { get; set; }

        int ProgressMaximum { get; set; }

        bool IsIndeterminate { get; set; }
        TaskStatus ProgressBarStatus { get; set; }

        bool ProgressVisible { get; set; }

        void ReportProgress(int value);
    }
}
