using Fennetor.Core.Logging;

/// <summary>
/// The application's log for code that is handed no logger: the log writer the start registered
/// as the primary store (the one bound under the "AppLogger" key).
/// </summary>
public static class AppLogger
{
	public static IBasicLogger Get() => AppServices.PrimaryStore;
}
