using Fennetor.Core.Logging;

/// <summary>
/// Settings the client passes on to the worker it starts.
/// </summary>
public static class WorkerSettings
{
	/// <summary>
	/// Whether the worker is started with tracing on: it follows this process's own trace switch.
	/// </summary>
	public static bool IsEnabled()
	{
		return TraceFlags.IsGeneralTraceEnabled;
	}
}
