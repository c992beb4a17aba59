/// <summary>
/// Hands FilenameProfileBase a transformed profile name and the LinuxTimeZone reader kind through
/// its two overrides.
/// </summary>
internal sealed class SingleNameAnalyzer : FilenameProfileBase
{
  protected override string GetProfileName()
  {
    return ProfileHelper.TransformText("", 1);
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.LinuxTimeZone;
  }

  public SingleNameAnalyzer()
  {
  }
}
