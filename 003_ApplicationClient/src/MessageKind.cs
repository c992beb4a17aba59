/// <summary>
/// Numeric message codes. Values are explicit and non-contiguous, so declaration order differs from
/// numeric order.
/// </summary>
public enum MessageKind
{
	Heartbeat = 7,
	ProcessClosed = 2,
	ProgressInfo = 4,
	DataReady = 6,
	TaskFinished = 9,
	HandShake = 5,
	NewTask = 11
}
