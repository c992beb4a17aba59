/// <summary>
/// Gives the profile searchers the item source they search with.
/// </summary>
public interface ConfigurationContract {
	ItemSourceBase GetConfiguration();
}
