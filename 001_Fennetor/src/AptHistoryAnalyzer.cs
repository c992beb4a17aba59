/*
 * Locates apt history logs with an "apt" folder-name heuristic and a "history.log" file-name
 * heuristic. Matches go to the registry-profile base as the TextHistory reader kind.
 */
using System;
using EvidenceCenter.Base.Analyzers;

/// <summary>
/// History.log file content analyzer for Debian.
/// </summary>
sealed class AptHistoryAnalyzer : RegistryProfileAnalyzer
{
  private const String HistoryFileName = "history.log";
  private const String AptFolderName = "apt";

  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      // A fresh heuristic is built on each get, so callers never share one instance.
      ProfileSearchHeuristic profileSearchHeuristic = new ProfileSearchHeuristic();
      profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic("apt"));
      profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic("history.log"));
      return profileSearchHeuristic;
    }
  }

  protected override ProfileKind3 GetRegistryReader()
  {
    return ProfileKind3.TextHistory;
  }
}
