/// <summary>
/// Service lifecycle states numbered in order from Idle at zero through Completed.
/// </summary>
public enum ServiceState
{
	Idle = 0,
	Starting = 1,
	Running = 2,
	Paused = 3,
	Stopping = 4,
	Stopped = 5,
	Failed = 6,
	Completed = 7
}
