/*
 * Analyzer for installed-package evidence. Its search heuristic pairs one folder-name match with
 * one file-name match, and matches are read as LinuxInstalledPackages.
 */
using EvidenceCenter.Base.Analyzers;


internal sealed class DpkgAnalyzer : RegistryProfileAnalyzer
{
  private const string StatusFileName = @"status";

  private const string DpkgFolderName = @"dpkg";

  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      // Built fresh on each access, so the folder and file heuristic lists never grow across
      // calls.
      ProfileSearchHeuristic psh = new ProfileSearchHeuristic();
      psh.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 11)));
      psh.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 11)));
      return psh;
    }
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.LinuxInstalledPackages;
  }

  public DpkgAnalyzer()
  {
  }
}
