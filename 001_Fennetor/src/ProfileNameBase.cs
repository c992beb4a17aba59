/// <summary>
/// Adds a profile-name hook that subclasses must supply to RegistryProfileAnalyzer.
/// </summary>
internal abstract class ProfileNameBase : RegistryProfileAnalyzer {

    protected abstract string GetProfileName();
}
