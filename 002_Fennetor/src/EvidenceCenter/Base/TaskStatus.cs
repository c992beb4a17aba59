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
        Pending = 6
    }
}
