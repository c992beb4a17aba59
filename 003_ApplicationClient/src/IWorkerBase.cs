/// <summary>
/// Marks a piece of work a worker session runs and an ILogWriter logs (StartTask).
/// </summary>
public interface IWorkerBase
{
}
