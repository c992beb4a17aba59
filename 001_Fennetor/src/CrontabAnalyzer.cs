/*
 * Finds files named "crontab" and adds the base class's ScanStream check as a stream validator.
 * Interpreting the files is left to ScheduledTaskAnalyzerBase.
 */
using System;
using EvidenceCenter.Base.Analyzers;
using System.IO;

sealed class CrontabAnalyzer : ScheduledTaskAnalyzerBase
{
  private const String CrontabFileName = "crontab";

  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      ProfileSearchHeuristic profileSearchHeuristic = new ProfileSearchHeuristic();
      profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic("crontab"));
      // The validator receives the candidate file's stream and returns whether it qualifies.
      profileSearchHeuristic.Validators.Add(new Func<Stream, Boolean>(ScheduledTaskAnalyzerBase.ScanStream));
      return profileSearchHeuristic;
    }
  }
}
