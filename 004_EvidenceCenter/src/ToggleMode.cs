/// <summary>
/// On/off switch in which zero, the default, means Off.
/// </summary>
public enum ToggleMode
{
	Off = 0,
	On = 1
}
