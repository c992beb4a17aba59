/// <summary>
/// IsSupported always returns false, and Initialize does nothing.
/// </summary>
public static class FeatureFlags
{
	public static bool IsSupported()
	{
		return false;
	}

	public static void Initialize()
	{
	}
}
