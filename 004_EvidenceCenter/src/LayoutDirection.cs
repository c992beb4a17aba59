/// <summary>
/// Graph layout orientation; zero, the default, is Horizontal.
/// </summary>
public enum LayoutDirection
{
	Horizontal = 0,
	Vertical = 1
}
