/*
 * Builds one ItemLoader from the "AppLogger" logger and returns it from every GetConfiguration
 * call.
 */
using StyletIoC;

internal sealed class ConfigurationProvider : ConfigurationContract {
	private readonly ItemSourceBase configuration;

	public ConfigurationProvider([Inject(Key = "AppLogger")] TaskLogger logger) {
		configuration = new ItemLoader(logger);
	}
	public ItemSourceBase GetConfiguration() => configuration;
}
