/// <summary>
/// A session timeout of 30 minutes, which is 1800 seconds or 1,800,000 milliseconds.
/// </summary>
public static class TimeoutDefaults
{
  public const int SessionTimeoutSeconds = 30 * 60;
  public const int SessionTimeoutMilliseconds = SessionTimeoutSeconds * 1000;
}
