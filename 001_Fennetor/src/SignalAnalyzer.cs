/*
 * Detects Signal profiles the same way: LoadProfiles matches a file's name against
 * ProfileHelper.TransformText output and, on a match, yields exactly one ImProfile from
 * ImProfileFactory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SignalAnalyzer : MessengerSearcherAltBase
{
  internal const string DatabaseFileName = "signal.sqlite";

  public override MessengerType GetMessengerType() => MessengerType.Signal;

  /// <summary>
  /// Each access builds a new AnalyzerVersion instance, so callers never share or mutate one stored
  /// object.
  /// </summary>
  public override AnalyzerVersion Version => new AnalyzerVersion()
  {
    Major = 3,
    Minor = 6,
    Build = 1,
    Version = 4
  };

  protected override IEnumerable<ImProfile> LoadProfiles(
    IVolume context,
    DirectoryInfo directory,
    FileInfo file,
    IList<string> names,
    int depth,
    IList<IProfile> profiles,
    ITaskLogger options)
  {
    // The name test runs lazily, on first enumeration; any non-matching file ends the sequence
    // without yielding a profile.
    if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 14)))
      yield break;
    yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
  }
}
