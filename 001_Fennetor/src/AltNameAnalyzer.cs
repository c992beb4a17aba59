/// <summary>
/// Hands FilenameProfileBase a transformed profile name and the LinuxHostName reader kind through
/// two overrides.
/// </summary>
internal sealed class AltNameAnalyzer : FilenameProfileBase
{
  protected override string GetProfileName()
  {
    return ProfileHelper.TransformText("", 19);
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.LinuxHostName;
  }

  public AltNameAnalyzer()
  {
  }
}
