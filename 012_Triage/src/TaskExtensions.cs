internal static class ScanTaskExtensions
{
	/// <summary>
	/// Returns the parent recorded in the task's state, one level up; null when the task or its
	/// state is null.
	/// </summary>
	public static ScanTask GetRootTask(this ScanTask task)
	{
		if (task == null)
		{
			return null;
		}
		TaskStateInfo parentTaskState = task.ParentTaskState;
		if (parentTaskState != null)
		{
			return parentTaskState.ParentTask;
		}
		return null;
	}
}
