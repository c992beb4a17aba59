/// <summary>
/// Three numbered states starting at 1; zero, the default value, has no name.
/// </summary>
public enum ConnectionState2
{
	Option1 = 1,
	Option2 = 2,
	Option3 = 3
}
