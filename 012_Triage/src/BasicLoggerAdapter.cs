using System;
using Fennetor.Core.Logging;

/// <summary>
/// The app's log writer as the UI layer's logger: every call goes on to the writer.
/// </summary>
public class BasicLoggerAdapter : ILogger
{
	private readonly IBasicLogger logger;

	public BasicLoggerAdapter(IBasicLogger logger) {
		this.logger = logger;
	}

	public string LogFile => logger.LogFile;

	public bool IsTraceEnabled => logger.IsTraceEnabled;

	public void LogMessage(string message, params object[] arguments) => logger.LogMessage(message, arguments);

	public void LogDebugMessage(string message, params object[] arguments) => logger.LogDebugMessage(message, arguments);

	public void Trace(string message, params object[] arguments) => logger.Trace(message, arguments);

	public void LogError(string message, params object[] arguments) => logger.LogError(message, arguments);

	public void LogError(string message, Exception e, params object[] arguments) => logger.LogError(message, e, arguments);

	public void Flush() => logger.Flush();
}
