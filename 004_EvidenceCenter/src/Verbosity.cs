/// <summary>
/// Output detail level from Silent, the zero default, to Detailed.
/// </summary>
public enum Verbosity
{
	Silent = 0,
	Normal = 1,
	Detailed = 2
}
