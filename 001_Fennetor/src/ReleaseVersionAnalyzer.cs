/*
 * Finds OS version evidence. The search heuristic gets two transformed strings through its
 * constructor and two folder-name matches, matches are read as LinuxOsVersion, and the analyzer
 * reports its own version as 11.0.0.0.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;


internal sealed class ReleaseVersionAnalyzer : RegistryProfileAnalyzer
{
  internal const string ReleaseSuffix = @"-release";

  internal const string VersionFileName = @"version";

  private const string EtcFolderName = @"etc";

  private const string LibFolderName = @"lib";

  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      // A new heuristic on every get: the first constructor argument is a two-element string
      // array, and the second is passed as null.
      ProfileSearchHeuristic psh = new ProfileSearchHeuristic(
          new[] {
          ProfileHelper.TransformText("", 3),
          ProfileHelper.TransformText("", 3)
        },
          null);
      psh.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 3)));
      psh.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 3)));
      return psh;
    }
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.LinuxOsVersion;
  }

  public override EvidenceCenter.Base.AnalyzerVersion Version
  {
    get
    {
      // Each read creates a new AnalyzerVersion object with Major set to 11 and Minor, Build and
      // Version set to 0.
      return new EvidenceCenter.Base.AnalyzerVersion{Major = 11, Minor = 0, Build = 0, Version = 0};
    }
  }

  public ReleaseVersionAnalyzer()
  {
  }
}
