/*
 * Each call creates a new ExecutionContextImpl from the given logger and the configuration; that
 * configuration is shared, because ConfigurationContract is bound as a singleton.
 */
using StyletIoC;

internal class ContextFactory : ITriageProfileSearcherFactory {
	private readonly ConfigurationContract configurationProvider;

	public ContextFactory(ConfigurationContract configurationProvider) {
		this.configurationProvider = configurationProvider;
	}

	public ITriageProfileSearcher CreateProfileSearcher([Inject(Key = "AppLogger")] TaskLogger logger) {
		return new ExecutionContextImpl(logger, configurationProvider.GetConfiguration());
	}
}
