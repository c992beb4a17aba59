namespace EvidenceCenter.Base
{
    /// <summary>
    /// Explicit values 0 to 6; NotStarted is also the default value.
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
        Processing = 7,
        Queue = 8,
        Completed = 9,
        Error = 10,
        Skipped = 11,
        NotDefined = 12
    }
}
