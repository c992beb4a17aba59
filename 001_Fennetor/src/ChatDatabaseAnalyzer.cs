/*
 * Reports a file as one messenger profile when its name matches an expected value. LoadProfiles is
 * a lazy iterator that yields at most one profile, built by ImProfileFactory from the file and its
 * volume, and only after the name check passes.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatDatabaseAnalyzer : MessengerSearcherAltBase
{
  private const string DatabaseFileName = "tcspahn.db";

  public override AnalyzerVersion Version
  {
    get
    {
      return new AnalyzerVersion() { Major = 10, Minor = 15, Build = 5, Version = 1 };
    }
  }

  public override MessengerType GetMessengerType() => MessengerType.TencentQQ;

  protected override IEnumerable<ImProfile> LoadProfiles(
    IVolume context,
    DirectoryInfo directory,
    FileInfo file,
    IList<string> names,
    int depth,
    IList<IProfile> profiles,
    ITaskLogger options)
  {
    // When the name does not match, the iterator ends without yielding, so the caller sees an
    // empty sequence.
    if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 9)))
      yield break;
    yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
  }
}
