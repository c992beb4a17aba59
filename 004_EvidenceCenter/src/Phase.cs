/// <summary>
/// Progress phase: Unknown by default, then Started and Finished.
/// </summary>
public enum Phase
{
	Unknown = 0,
	Started = 1,
	Finished = 2
}
