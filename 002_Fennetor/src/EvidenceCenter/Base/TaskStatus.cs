namespace EvidenceCenter.Base
{
    /// <summary>
    /// Explicit values 0 to 9; NotStarted is also the default value. Several callers name the
    /// same state under another name: those names are aliases of the first members.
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
        Scheduled = Pending,
        Running = InProcess,
        Completed = Success,
        Successful = Success,
        Failed = Failure,
        Faulted = Failure,
        Error = Failure,
        CompletedWithErrors = Errors,
        Cancelled = Canceled,
        Aborted = Canceled,
        Stopped = Canceled
    }
}
