namespace EvidenceCenter.Base
{
    /// <summary>
    /// Explicit values 0 to 16; NotStarted is also the default value. Several callers name the
    /// same state under another name: those names are aliases of the first members. Completed and
    /// Error are states of their own, apart from Success and Failure, as the task-status
    /// conversion of the task panel tells them apart.
    /// </summary>
    public enum TaskStatus
    {
        NotStarted = 0,
        InProcess = 1,
        Success = 2,
        Failure = 3,
        Errors = 4,
        Canceled = 5,
        Pending = 6,
        WaitingForUserInput = 7,
        WaitingForActivation = 8,
        TransientFailure = 9,
        Completed = 10,
        Error = 11,
        Processing = 12,
        Queue = 13,
        Skipped = 14,
        NotDefined = 15,
        Paused = 16,
        Scheduled = Pending,
        Running = InProcess,
        InProgress = InProcess,
        Successful = Success,
        Failed = Failure,
        Faulted = Failure,
        CompletedWithErrors = Errors,
        Cancelled = Canceled,
        Aborted = Canceled,
        Stopped = Canceled
    }
}
