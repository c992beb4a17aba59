/*
 * Decides whether a directory holds a Skype profile by looking at its .dbb files and, if so,
 * yields one profile built from that directory. A file counts when its name without extension is
 * one of the known prefixes followed by text that parses as an integer. The loop in
 * ContainsProfileFiles stops at the first such file.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;
using Fennetor.IO;

internal sealed class SkypeProfileScanner : MessengerSearcherBase
{
  internal const string DbbExtension = ".dbb";
  internal const string DbbSearchPattern = "*.dbb";
  /// <summary>
  /// Prefixes tried by MatchesSearchFolder, in this order; the static constructor fills it.
  /// </summary>
  private static readonly string[] SearchFolders;
  internal const string CallMemberFolder = "callmember";
  internal const string CallFolder = "call";
  internal const string VoicemailFolder = "voicemail";
  private const string MessengerName = "Skype";

  protected override IEnumerable<ImProfile> EnumerateProfiles2(
    IVolume context,
    DirectoryInfo directory,
    IList<string> paths,
    int depth,
    IList<IProfile> foundProfiles,
    ITaskLogger options)
  {
    // Yields at most one profile per directory, and nothing when the directory is missing or has
    // no matching file.
    if (SkypeProfileScanner.ContainsProfileFiles(directory))
      yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
  }

  private static bool ContainsProfileFiles(DirectoryInfo directory)
  {
    if (!directory.Exists)
      return false;
    foreach (string fileName in directory.GetFileNames("*.dbb"))
    {
      if (SkypeProfileScanner.MatchesSearchFolder(fileName))
        return true;
      if (SkypeProfileScanner.IsCallFile(fileName))
        return true;
      if (SkypeProfileScanner.MatchesFolderPrefix(fileName))
        return true;
    }
    return false;
  }

  internal static bool MatchesSearchFolder(string fileName)
  {
    int number;
    return SkypeProfileScanner.TryMatchPrefix(fileName, out number, SkypeProfileScanner.SearchFolders);
  }

  private static bool IsCallFile(string fileName)
  {
    int number;
    if (SkypeProfileScanner.TryGetFolderIndex(fileName, out number))
      return true;
    return SkypeProfileScanner.TryGetSuffixIndex(fileName, out number);
  }

  internal static bool TryGetFolderIndex(string fileName, out int number)
  {
    return SkypeProfileScanner.TryMatchPrefix(fileName, out number, "callmember");
  }

  internal static bool TryGetSuffixIndex(string fileName, out int number)
  {
    return SkypeProfileScanner.TryMatchPrefix(fileName, out number, "call");
  }

  internal static bool MatchesFolderPrefix(string fileName)
  {
    int number;
    return SkypeProfileScanner.TryMatchPrefix(fileName, out number, "voicemail");
  }

  private static bool TryMatchPrefix(string fileName, out int number, params string[] prefixes)
  {
    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
    string[] strArray = prefixes;
    for (int index = 0; index < strArray.Length; ++index)
    {
      string str = strArray[index];
      // Example: "call12.dbb" becomes "call12"; with prefix "call" the rest "12" parses, so number
      // is 12. For "callmember3" the prefix "call" leaves "member3", which fails to parse, so only
      // the "callmember" prefix matches it.
      if (NameMatcher.StartsWith(fileNameWithoutExtension, str) && int.TryParse(fileNameWithoutExtension.Remove(0, str.Length), out number))
        return true;
    }
    // Reached when no prefix matched; number is reset to -1 because a failed TryParse would leave
    // it 0.
    number = -1;
    return false;
  }

  public override MessengerType GetMessengerType() => MessengerType.Skype;

  static SkypeProfileScanner()
  {
    SkypeProfileScanner.SearchFolders = new string[4]
    {
      "callmember",
      "call",
      "voicemail",
      "Skype"
    };
  }
}
