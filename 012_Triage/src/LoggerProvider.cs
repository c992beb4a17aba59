using StyletIoC;

internal class LoggerProvider : LoggerProviderContract {
	private readonly TaskLogger logger;

	/// <summary>
	/// Every writer from CreateLogger wraps this one injected logger.
	/// </summary>
	public LoggerProvider([Inject(Key = "AppLogger")] TaskLogger logger) {
		this.logger = logger;
	}

	public LogWriter CreateLogger() {
		return new LoggerWriter(logger);
	}
}
