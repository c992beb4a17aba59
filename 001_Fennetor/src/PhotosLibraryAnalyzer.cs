using EvidenceCenter.Base.Analyzers;

internal sealed class PhotosLibraryAnalyzer : FilenameProfileBase
{
  private const string PhotosDatabaseName = "Photos.sqlite";

  /// <summary>
  /// Gets the profile kind.
  /// </summary>
  protected override ProfileKind3 GetRegistryReader() => (ProfileKind3) 28;

  /// <summary>
  /// When overridden in a derived class, gets the filename used to find this profile.
  /// </summary>
  /// <value>The filename used to find this profile.</value>
  protected override string GetProfileName() => ProfileHelper.TransformText("慅慎慡慹慳慲慝慅捚捨捘捕慮慲慡慡慳慮", 19);
}
