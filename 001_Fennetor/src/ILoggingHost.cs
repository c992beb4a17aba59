/// <summary>
/// Marks the classes that write to a task log.
/// </summary>
public interface ILoggingHost
{
}
