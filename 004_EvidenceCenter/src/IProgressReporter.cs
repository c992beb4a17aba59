/// <summary>
/// Receives progress updates as an operation name and a percent complete.
/// </summary>
public interface IProgressReporter
{
    void UpdateProgress(string operation, int percentsCompleted);
}
