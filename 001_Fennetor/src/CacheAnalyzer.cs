using EvidenceCenter.Base.Analyzers;

internal sealed class CacheAnalyzer : FilenameProfileBase
{
  /// <summary>
  /// Gets the profile kind.
  /// </summary>
  protected override ProfileKind3 GetRegistryReader() => (ProfileKind3) 10;

  /// <summary>
  /// When overridden in a derived class, gets the filename used to find this profile.
  /// </summary>
  /// <value>The filename used to find this profile.</value>
  protected override string GetProfileName() => ProfileHelper.TransformText("䱾䱿䲫䲽䲳䲸䲋䱾䲰䲆䲩䲡", 9);
}
