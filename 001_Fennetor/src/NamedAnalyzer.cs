/// <summary>
/// Hands FilenameProfileBase a profile name, built from the same TransformText argument (18) as
/// FileNameAnalyzer, and pairs it with LinuxMachineId.
/// </summary>
internal sealed class NamedAnalyzer : FilenameProfileBase
{
  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.LinuxMachineId;
  }

  protected override string GetProfileName()
  {
    return ProfileHelper.TransformText("", 18);
  }

  public NamedAnalyzer()
  {
  }
}
