using StyletIoC;

internal class ContextFactory : ContextFactoryContract {
	private readonly ConfigurationContract configurationProvider;

	public ContextFactory(ConfigurationContract configurationProvider) {
		this.configurationProvider = configurationProvider;
	}

	/// <summary>
	/// The context always takes the configuration held by the provider, so contexts made by one
	/// factory share that configuration.
	/// </summary>
	public ExecutionContext CreateContext([Inject(Key = "AppLogger")] TaskLogger logger) {
		return new ExecutionContextImpl(logger, configurationProvider.GetConfiguration());
	}
}
