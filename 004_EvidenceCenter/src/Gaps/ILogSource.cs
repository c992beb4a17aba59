/// <summary>
/// What a background task's body gets to report through; ProgressReporter is the one the task
/// manager hands out.
/// </summary>
public interface ILogSource
{
}
