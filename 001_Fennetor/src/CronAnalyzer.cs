/*
 * Says where scheduled-task evidence is looked for. The heuristic holds two folder-name matches
 * and uses the inherited ScanStream method as its validator.
 */
using EvidenceCenter.Base.Analyzers;


internal sealed class CronAnalyzer : ScheduledTaskAnalyzerBase
{
  private const string CronFolderName = @"cron";

  private const string CrontabsFolderName = @"crontabs";

  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      // A new heuristic is built on every get, so lists changed by one caller never reach later
      // callers.
      ProfileSearchHeuristic psh = new ProfileSearchHeuristic();
      psh.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1)));
      psh.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1)));
      psh.Validators.Add(ScanStream);
      return psh;
    }
  }

  public CronAnalyzer()
  {
  }
}
