using StyletIoC;

internal sealed class ConfigurationProvider : ConfigurationContract {
	private readonly ConfigurationModel configuration;

	/// <summary>
	/// Configuration is loaded once, in the constructor; since the binding is a singleton, later
	/// GetConfiguration calls return that same model.
	/// </summary>
	public ConfigurationProvider([Inject(Key = "AppLogger")] TaskLogger logger) {
		configuration = new ConfigurationLoader(logger);
	}
	public ConfigurationModel GetConfiguration() => configuration;
}
