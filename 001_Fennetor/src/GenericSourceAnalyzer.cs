/*
 * Points the file-name profile base at ".bash_history" files and reads them as the BashHistory
 * kind. It also reports analyzer version 10.12.0.0.
 */
using System;
using EvidenceCenter.Base;

/// <summary>
/// Bash history analyzer for Apple products.
/// </summary>
sealed class GenericSourceAnalyzer : FilenameProfileBase
{
  protected override String GetProfileName()
  {
    return ".bash_history";
  }

  public override AnalyzerVersion Version
  {
    get
    {
      return new AnalyzerVersion()
      {
        Major = 10,
        Minor = 12,
        Build = 0,
        Version = 0
      };
    }
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.BashHistory;
  }
}
