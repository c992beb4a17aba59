/*
 * Builds the profile search heuristic for a registry-based profile analyzer from three folder-name
 * patterns and three filename patterns, each decoded by ProfileHelper.TransformText with key 6,
 * and reports profile kind 31 through GetRegistryReader.
 */
using System.IO;
using EvidenceCenter.Base.Analyzers;

internal class HeuristicProfileAnalyzer : RegistryProfileAnalyzer
{
  /// <summary>Returns path checks.</summary>
  /// <returns>Path checks.</returns>
  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      // Each read of the property builds a new heuristic, so changes a caller makes to the
      // returned lists never carry over to later reads.
      ProfileSearchHeuristic profileSearchHeuristic = new ProfileSearchHeuristic();
      profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("㺀㺃㺕㺕㺕㺈㺆㺕㺒㺈㺌㺆㺌㺌㺈㺈㺄㺉㺢㺗㺖㺚㺗㺆㺅㺛㺄㺘㺗㺉㺆㺌㺇㺆㺛㺤㺏㺤㺤㺄㺆㺆㺀㺙㺈㺛㺌", 6)));
      profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("㻠㻃㻅㻇㻅㻅㻊㻆㻀㻇㻅㻖㻁㻛㻆㻚㻖㻉㻄㻁㻜㻄㻝㻆㻊㻅㻋㻇㻈㻅㻌㻆㻀㻇㻅", 6)));
      profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("㻚㻃㻉㻕㻐㻕㻋㻐㻍㻆㻖", 6)));
      // Patterns from here on are tested against file names rather than folder names.
      profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("㻻㻊㻚㻚㻅㻙㻚㻚㻕㻚㻄㻄㻄㻀㻤㻚㻞㻄", 6)));
      profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("㻼㻌㻆㻀㻄㻇㻆㻂㻀㻜㻆㻝㻆㻂㻆㻂㻆㻀㻜㻆㻂㻂㻜㻀㻁㻀㻤㻇㻆㻐", 6)));
      profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("㼈㻘㻘㻐㻐㻘㻐㻍㻘㻐㻐㻄㻐㻀㻀㻄㻄㻄㻀㻚㻞㻇㻇㻇㻎㻌㻊㻚㻞㻂㻂", 6)));
      return profileSearchHeuristic;
    }
  }

  /// <summary>
  /// Gets the profile kind.
  /// </summary>
  protected override ProfileKind3 GetRegistryReader() => (ProfileKind3) 31;
}
