/// <summary>
/// Two-state switch for case handling; zero, the default, is Insensitive.
/// </summary>
public enum CaseSensitivity
{
	Insensitive = 0,
	Sensitive = 1
}
