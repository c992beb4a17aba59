using StyletIoC;

internal class LoggerProvider : ITriageProfileSearchersManagerFactory, IProfileSearchersManagerFactory {
	private readonly TaskLogger logger;

	/// <summary>
	/// Every searchers manager made here wraps this one injected logger.
	/// </summary>
	public LoggerProvider([Inject(Key = "AppLogger")] TaskLogger logger) {
		this.logger = logger;
	}

	public ITriageProfileSearchersManager CreateProfileSearchersManager() {
		return new ProfileSearchersManager(logger);
	}

	public IProfileSearchersManager Create() {
		return new ProfileSearchersManager(logger);
	}
}
