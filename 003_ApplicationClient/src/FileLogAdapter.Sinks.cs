using Fennetor.Core.Logging;

/// <summary>
/// Each level of the actor logger goes to the matching call of the wrapped logger.
/// </summary>
public partial class FileLogAdapter
{
    private FileLogAdapter(IBasicLogger log)
        : base(
            (message, arguments, exception) => log.LogError(message, exception, arguments),
            (message, arguments, exception) => log.LogMessage(message, arguments),
            (message, arguments, exception) => log.Trace(message, arguments),
            (message, arguments, exception) => log.LogDebugMessage(message, arguments),
            log.LogFile)
    {
        this.log = log;
    }
}
