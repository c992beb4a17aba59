/*
 * Sorts property-list files into recent applications, recent documents or recent servers. A file
 * goes to one of the three configured names, checked in that order. A file also counts as recent
 * documents if its name has the Apple prefix and the ".sfl" extension and its parsed dictionary
 * holds the MaxAmount array.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Registry;

/// <summary>
/// Analyzer for shared file list property lists (*.sfl).
/// </summary>
sealed class SharedFileListProfileAnalyzer : TypedProfileBase<RegistryProfile>
{
  internal const String AppleDomainPrefix = "com.apple.";

  private readonly String primaryListName = "";

  internal const String SharedFileListPrefix = "com.apple.LSSharedFileList.";
  internal const String SharedFileListExtension = ".sfl";
  private readonly String secondaryListName = "";
  private readonly String tertiaryListName = "";
  private const String MaxAmountKey = "com.apple.LSSharedFileList.MaxAmount";

  /// <summary>
  /// The cheap name checks run first, so the file is parsed only when both prefix and extension
  /// match.
  /// </summary>
  private bool IsSharedFileList(FileInfo file, ITaskLogger options)
  {
    if (!NameMatcher.StartsWith(file.Name, "com.apple."))
    {
      return false;
    }

    if (!NameMatcher.EndsWith(file.Name, ".sfl"))
    {
      return false;
    }
    return this.HasMaxAmount(file, options);
  }

  /// <summary>
  /// Each branch yields at most one profile and stops, so a file produces zero or one profile, and
  /// the first matching branch wins.
  /// </summary>
  protected override IEnumerable<RegistryProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<String> fileNames, Int32 level, IList<IProfile> profiles, ITaskLogger options)
  {
    String fileName = file.Name;
    if (NameMatcher.AreEqual(fileName, this.primaryListName))
    {
      yield return new RegistryProfile(this, file, ProfileKind3.RecentApplications);
      yield break;
    }

    // Short-circuiting means IsSharedFileList, which may parse the file, runs only when the name
    // differs from the secondary name.
    if (NameMatcher.AreEqual(fileName, this.secondaryListName) || this.IsSharedFileList(file, options))
    {
      yield return new RegistryProfile(this, file, ProfileKind3.RecentDocuments);
      yield break;
    }

    if (NameMatcher.AreEqual(fileName, this.tertiaryListName))
    {
      yield return new RegistryProfile(this, file, ProfileKind3.RecentServers);
    }
  }

  private bool HasMaxAmount(FileInfo file, ITaskLogger options)
  {
    // The "as" cast turns a root that is not a dictionary into null, so such files give false.
    PlistDictionary cfBundle = PlistReader2.ParseFile(file, options) as PlistDictionary;
    if (cfBundle == null)
      return false;
    PlistArray settings = LoadSettings(cfBundle);
    // The array fetched under the MaxAmount key must itself contain an element whose string form
    // equals that same key.
    return settings != null && settings.Any(item => item.ToString() == "com.apple.LSSharedFileList.MaxAmount");
  }
  /// <summary>
  /// Returns the array stored under the MaxAmount key, or null when TryGetNode finds no such array
  /// node.
  /// </summary>
  internal static PlistArray LoadSettings(PlistDictionary dictionary)
  {
    PlistArray nsArray;
    if (!PlistReader2.TryGetNode<PlistArray>(dictionary, "com.apple.LSSharedFileList.MaxAmount", out nsArray))
      return null;
    return nsArray;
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
}
