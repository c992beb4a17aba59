/*
 * Immutable snapshot of three task counts (running, pending and in error), set once by the
 * constructor and exposed as readonly fields.
 */
namespace EvidenceCenter.Ui.Data {
    public sealed class TasksStatusInfo {
        public readonly int RunningTasksCount;

        public readonly int PendingTasksCount;

        public readonly int ErrorTasksCount;

        public TasksStatusInfo(int runningTasksCount, int pendingTasksCount, int errorTasksCount) {
            RunningTasksCount = runningTasksCount;
            PendingTasksCount = pendingTasksCount;
            ErrorTasksCount = errorTasksCount;
        }
    }
}
