/// <summary>
/// Hands FilenameProfileBase a transformed profile name and the LinuxInstalledPackages reader kind,
/// the same kind DpkgAnalyzer reports.
/// </summary>
internal sealed class FileNameAnalyzer : FilenameProfileBase
{
  protected override string GetProfileName()
  {
    return ProfileHelper.TransformText("", 18);
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.LinuxInstalledPackages;
  }

  public FileNameAnalyzer()
  {
  }
}
