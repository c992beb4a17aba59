using System.Threading.Tasks;

/// <summary>
/// Blocks on a task and rethrows its own exception rather than an AggregateException, so callers
/// can catch e.g. ActorNotFoundException.
/// </summary>
public static class TaskHelper
{
	public static void Wait(Task task)
	{
		task.GetAwaiter().GetResult();
	}

	public static T GetResult<T>(Task<T> task)
	{
		return task.GetAwaiter().GetResult();
	}
}
