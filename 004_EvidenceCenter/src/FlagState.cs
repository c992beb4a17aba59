/// <summary>
/// Two-state flag in which zero, the default, means Disabled.
/// </summary>
public enum FlagState
{
	Disabled = 0,
	Enabled = 1
}
