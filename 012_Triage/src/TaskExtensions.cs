/// <summary>
/// Returns the task held in a task's ParentTaskState, or null when the task or that state is null.
/// </summary>
internal static class ScanTaskExtensions
{
	public static IAnalysisTask GetRootTask(this IAnalysisTask task)
	{
		if (task == null)
		{
			return null;
		}
		TaskSnapshot parentTaskState = task.ParentTaskState;
		if (parentTaskState != null)
		{
			return parentTaskState.Task;
		}
		return null;
	}
}
