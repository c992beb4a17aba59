/*
 * Yields a profile for a file chosen by name alone, without looking at its contents, and reports a
 * fixed analyzer version and messenger type.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ProfileFinder3 : MessengerSearcherAltBase
{
  private const string SkoutDatabaseName = "skoutDatabase";

  [NonSerialized]
  private string cachedName;

  protected override IEnumerable<ImProfile> LoadProfiles(
    IVolume evidence,
    DirectoryInfo directory,
    FileInfo info,
    IList<string> names,
    int maxDepth,
    IList<IProfile> existingProfiles,
    ITaskLogger platform)
  {
    // A matching file yields one profile and any other file yields none; there is no table check
    // as in other searchers.
    if (NameMatcher.Matches(info.Name, ProfileHelper.TransformText("", 2)))
    {
      yield return ImProfileFactory.CreateFromFile(
        this,
        info,
        evidence,
        "",
        "",
        "",
        ""
      );
    }
  }

  public override AnalyzerVersion Version
  {
    get
    {
      // Each read of the property builds a new instance, reporting version 6.12.1.
      return new AnalyzerVersion { Major = 6, Minor = 12, Version = 1 };
    }
  }

  public override MessengerType GetMessengerType()
  {
    return MessengerType.Skout;
  }
}
