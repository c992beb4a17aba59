/*
 * Detects Paltalk profiles during a messenger search: LoadProfiles compares each offered file's
 * name with text from ProfileHelper.TransformText and yields one ImProfile for a match.
 */
using System.Collections;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class PaltalkAnalyzer : MessengerSearcherAltBase
{
  private const string DatabaseFileName = "Paltalk.sqlite";

  public override MessengerType GetMessengerType() => MessengerType.Paltalk;

  protected override IEnumerable<ImProfile> LoadProfiles(
    IVolume context,
    DirectoryInfo directory,
    FileInfo file,
    IList<string> names,
    int depth,
    IList<IProfile> profiles,
    ITaskLogger options)
  {
    // Being an iterator, this check runs only once the caller enumerates; a mismatch yields an
    // empty sequence, never null.
    if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 12)))
      yield break;
    yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
  }
}
