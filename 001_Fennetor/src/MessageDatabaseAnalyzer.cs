/*
 * Reports a file as one messenger profile only when it passes two checks in order. LoadProfiles
 * first compares the file name, then asks SqliteDatabase whether the file contains a given table.
 * If both pass, it yields a single profile from ImProfileFactory.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal class MessageDatabaseAnalyzer : MessengerSearcherAltBase
{
  internal const string MessageTableName = "message";
  private const string DatabaseFileName = "msg_0.db";

  public override AnalyzerVersion Version
  {
    get
    {
      return new AnalyzerVersion() { Major = 6, Minor = 15, Build = 1 };
    }
  }

  public override MessengerType GetMessengerType() => MessengerType.Tsin;

  protected override IEnumerable<ImProfile> LoadProfiles(
    IVolume context,
    DirectoryInfo directory,
    FileInfo file,
    IList<string> names,
    int depth,
    IList<IProfile> profiles,
    ITaskLogger options)
  {
    if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 17)))
      yield break;
    // The table lookup runs only after the name matches. A file that fails either check produces
    // an empty sequence, not an error.
    if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 17), options))
      yield break;
    yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
  }
}
