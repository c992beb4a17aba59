namespace Fennetor.Core.Logging
{
    /// <summary>
    /// The application log as the UI layer sees it: the basic log writer (trace, error and message
    /// lines with format arguments).
    /// </summary>
    public interface ILogger : IBasicLogger
    {
    }
}
