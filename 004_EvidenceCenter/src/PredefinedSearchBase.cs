/*
 * Defines predefined searches, each tied to a PredefinedSearchEnum preset and returning fixed
 * identifier strings for its name and pattern. Word-list searches derive from
 * PredefinedSearchBase. Its constructor loads a preset's word files from a Search folder beside
 * the executable on first use and caches the lowercased words in a static dictionary that every
 * instance shares. GetWords reads that cache, GetSearchTypes lists the fields the words apply to,
 * and Resolve and TryResolve accept every match unchanged. Every search shown reports false from
 * IsEnabled and IsActive.
 */
using Fennetor.IO;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Filepath has no entry in the word-file table below, so no word list is registered for this
/// preset.
/// </summary>
public class WindowsFullPathsSearch : PredefinedSearchBase2
{
  public override string Name()
  {
    return "Properties_Resources_WindowsFullPaths";
  }

  public override string Pattern()
  {
    return "Properties_Resources_SearchingForWindowsFullPaths";
  }

  public override bool IsEnabled()
  {
    return false;
  }

  public override bool IsActive()
  {
    return false;
  }

  public override PredefinedSearchEnum Preset()
  {
    return PredefinedSearchEnum.Filepath;
  }
}

/// <summary>
/// Its preset maps to four Names files, so the first instance built reads all four into one cached
/// set before this class's own constructor body runs.
/// </summary>
public class HumanNamesSearch : PredefinedSearchBase
{
  public override string Name()
  {
    return "Properties_Resources_HumanNames";
  }

  public override string Pattern()
  {
    return "Properties_Resources_SearchingForHumanNames";
  }

  public override PredefinedSearchEnum Preset()
  {
    return PredefinedSearchEnum.HumanNames;
  }

  /// <summary>
  /// The fields to check span message text, mail headers, file and path properties, event log
  /// entries and contact details. A new array is built on each call.
  /// </summary>
  public override IEnumerable<SearchProperty> GetSearchTypes()
  {
    return new SearchProperty[]
    {
              SearchProperty.Text,
              SearchProperty.CombinedText,
              SearchProperty.ConversationFromUin,
              SearchProperty.ConversationToUin,
              SearchProperty.FromUin,
              SearchProperty.ToUin,
              SearchProperty.Subject,
              SearchProperty.Sender,
              SearchProperty.Topic,
              SearchProperty.Receiver,
              SearchProperty.BccAddress,
              SearchProperty.CcAddress,
              SearchProperty.SentToAddress,
              SearchProperty.Body,
              SearchProperty.Link,
              SearchProperty.UserName,
              SearchProperty.Value,
              SearchProperty.PageName,
              SearchProperty.UrlFile,
              SearchProperty.Directory,
              SearchProperty.GeneralFileName,
              SearchProperty.GeneralFileLocation,
              SearchProperty.PasswordLogin,
              SearchProperty.PasswordHost,
              SearchProperty.Name,
              SearchProperty.InstalledAppName,
              SearchProperty.CacheFilePath,
              SearchProperty.FormName,
              SearchProperty.EventLogSourceName,
              SearchProperty.EventLogComputerName,
              SearchProperty.Description,
              SearchProperty.EventLogDescription,
              SearchProperty.TargetPath,
              SearchProperty.UnprotectedFilePath,
              SearchProperty.ConversationParticipants,
              SearchProperty.MailReturnPath,
              SearchProperty.MailAttachmentFileName,
              SearchProperty.MailFolder,
              SearchProperty.NetBiosName,
              SearchProperty.DriveLabel,
              SearchProperty.PlaceName,
              SearchProperty.Organizer,
              SearchProperty.Location,
              SearchProperty.Notes,
              SearchProperty.NoteName,
              SearchProperty.Address,
              SearchProperty.Account,
              SearchProperty.Provider,
              SearchProperty.Title,
              SearchProperty.FirstName,
              SearchProperty.LastName,
              SearchProperty.Nick,
              SearchProperty.Cardholder,
              SearchProperty.Mood,
              SearchProperty.About
    };
  }
}

/// <summary>
/// Base for searches driven by a fixed word list per preset. Subclasses supply Preset and
/// GetSearchTypes, and the base handles loading and caching the words.
/// </summary>
public abstract class PredefinedSearchBase : SearchRuleBase
{
  protected const string SearchFolder = "Search";

  /// <summary>
  /// Holds the set of words for each preset, filled once per preset by LoadWords and read by
  /// GetWords.
  /// </summary>
  private static readonly Dictionary<PredefinedSearchEnum, IEnumerable<string>> loadedWords;

  /// <summary>
  /// Relative file paths under the Search folder for each preset. The static constructor sets them,
  /// and after that they are only read.
  /// </summary>
  private static readonly Dictionary<PredefinedSearchEnum, IList<string>> wordFiles;

  public abstract IEnumerable<SearchProperty> GetSearchTypes();

  /// <summary>
  /// Word-list searches report false here unless a subclass overrides it; neither subclass shown
  /// does.
  /// </summary>
  public override bool IsEnabled()
  {
    return false;
  }

  public override bool IsActive()
  {
    return false;
  }

  /// <summary>
  /// Depends on the constructor having cached this preset; without a cached entry the indexer
  /// throws KeyNotFoundException.
  /// </summary>
  public IEnumerable<string> GetWords()
  {
    return PredefinedSearchBase.loadedWords[Preset()];
  }

  /// <summary>
  /// The match is returned as given, so every value resolves to the pair it was matched with.
  /// </summary>
  public override NameOrdinalPair Resolve(string value, NameOrdinalPair match)
  {
    return match;
  }

  /// <summary>
  /// Every value is accepted without checks.
  /// </summary>
  public override bool TryResolve(string value, NameOrdinalPair match)
  {
    return true;
  }

  /// <summary>
  /// Preset() is virtual and is called here before the subclass constructor body runs, so overrides
  /// must return a value that needs no instance state, as the shown ones do by returning constants.
  /// </summary>
  protected PredefinedSearchBase()
  {
    // Only the first instance for a preset reaches LoadWords; later instances reuse the cached
    // set.
    if (!PredefinedSearchBase.loadedWords.ContainsKey(Preset()))
    {
      PredefinedSearchBase.LoadWords(Preset());
    }
  }

  private static void LoadWords(PredefinedSearchEnum preset)
  {
    // The HashSet removes duplicates across all of a preset's files. For example, a name listed in
    // both AmericanNames and GermanNames is stored once.
    HashSet<string> words = new HashSet<string>();
    // The literal matches the SearchFolder constant.
    string baseDirectory = Path.Combine(AppPaths.GetExecutableFolder(), "Search");
    // Each relative path is joined to the base folder, and every line of each file is lowercased
    // before the union, so "Berlin" and "berlin" end up as one entry. A blank line adds an empty
    // string to the set.
    EnumerableExtensions.ForEach<string>(from file in PredefinedSearchBase.wordFiles[preset]
                                         select Path.Combine(baseDirectory, file),
                                         file => words.UnionWith(
                                             from line in File.ReadAllLines(file)
                                             select line.ToLowerInvariant()));
    // The add happens only after every file is read. If one read throws, nothing is cached for the
    // preset, and the next constructor call tries again.
    PredefinedSearchBase.loadedWords.Add(preset, words);
  }

  static PredefinedSearchBase()
  {
    PredefinedSearchBase.loadedWords = new Dictionary<PredefinedSearchEnum, IEnumerable<string>>();
    // Presets missing from this table, such as Filepath, IpAddress, MacAddress and PhoneNumber,
    // have no files listed, and LoadWords would throw KeyNotFoundException for them.
    PredefinedSearchBase.wordFiles = new Dictionary<PredefinedSearchEnum, IList<string>>
          {
              { PredefinedSearchEnum.AdultSites, new string[] { "UrlCategories\\AdultSites.txt" } },
              { PredefinedSearchEnum.BadWords, new string[] { "Sexual\\BadWords.txt" } },
              { PredefinedSearchEnum.ChildPorn, new string[] { "Sexual\\ChildPorn.txt" } },
              {
                  PredefinedSearchEnum.CityNames,
                  new string[]
                  {
                      "Geographic\\EuroCitiesMultilang.txt",
                      "Geographic\\UsaPopulatedPlaces.txt",
                      "Geographic\\UsaExonyms.txt",
                      "Geographic\\RussianCitiesEnRu.txt",
                      "Geographic\\GermanCities.txt"
                  }
              },
              { PredefinedSearchEnum.CloudApplications, new string[] { "UrlCategories\\CloudApplications.txt" } },
              { PredefinedSearchEnum.CountryNames, new string[] { "Geographic\\Countries.txt" } },
              { PredefinedSearchEnum.DatingSites, new string[] { "UrlCategories\\DatingSites.txt" } },
              { PredefinedSearchEnum.DisposableEmails, new string[] { "DisposableEmails.txt" } },
              {
                  PredefinedSearchEnum.HumanNames,
                  new string[]
                  {
                      "Names\\AmericanNames.txt",
                      "Names\\GermanNames.txt",
                      "Names\\RussianNames.txt",
                      "Names\\SpanishNames.txt"
                  }
              },
              { PredefinedSearchEnum.LocationWords, new string[] { "LocationWordsEn.txt" } },
              { PredefinedSearchEnum.P2PApplications, new string[] { "UrlCategories\\P2PApplications.txt" } },
              { PredefinedSearchEnum.SocialNetworks, new string[] { "UrlCategories\\SocialNetworks.txt" } },
              { PredefinedSearchEnum.SteganographyApps, new string[] { "SteganographyApps.txt" } },
              { PredefinedSearchEnum.SuspiciousWords, new string[] { "SuspiciousWords.txt" } },
              { PredefinedSearchEnum.TimeWords, new string[] { "TimeWordsEn.txt" } }
          };
  }
}

/// <summary>
/// IpAddress has no entry in the word-file table. Like the other searches here, it returns false
/// from IsEnabled and IsActive.
/// </summary>
public class IpAddressesSearch : PredefinedSearchBase2
{
  public override string Name()
  {
    return "Properties_Resources_IpAddresses";
  }

  public override string Pattern()
  {
    return "Properties_Resources_SearchingForIpAddresses";
  }

  public override bool IsEnabled()
  {
    return false;
  }

  public override bool IsActive()
  {
    return false;
  }

  public override PredefinedSearchEnum Preset()
  {
    return PredefinedSearchEnum.IpAddress;
  }
}

/// <summary>
/// Draws on the single LocationWordsEn file registered for this preset.
/// </summary>
public class LocationWordsSearch : PredefinedSearchBase
{
  public override string Name()
  {
    return "Properties_Resources_LocationWords";
  }

  public override string Pattern()
  {
    return "Properties_Resources_SearchingForLocationWords";
  }

  public override PredefinedSearchEnum Preset()
  {
    return PredefinedSearchEnum.LocationWords;
  }

  /// <summary>
  /// Narrower than the name search: free text, titles and place fields, plus Province and City,
  /// which HumanNamesSearch does not include.
  /// </summary>
  public override IEnumerable<SearchProperty> GetSearchTypes()
  {
    return new SearchProperty[]
    {
              SearchProperty.Text,
              SearchProperty.CombinedText,
              SearchProperty.Subject,
              SearchProperty.Topic,
              SearchProperty.Body,
              SearchProperty.Value,
              SearchProperty.PageName,
              SearchProperty.Description,
              SearchProperty.EventLogDescription,
              SearchProperty.PlaceName,
              SearchProperty.Location,
              SearchProperty.Notes,
              SearchProperty.NoteName,
              SearchProperty.Address,
              SearchProperty.Title,
              SearchProperty.Mood,
              SearchProperty.Province,
              SearchProperty.City,
              SearchProperty.About
    };
  }
}

/// <summary>
/// MacAddress has no entry in the word-file table, and both IsActive and IsEnabled return false.
/// </summary>
public class MacAddressesSearch : PredefinedSearchBase2
{
  public override string Name()
  {
    return "Properties_Resources_MacAddresses";
  }

  public override string Pattern()
  {
    return "Properties_Resources_SearchingForMacAddresses";
  }

  public override bool IsActive()
  {
    return false;
  }

  public override bool IsEnabled()
  {
    return false;
  }

  public override PredefinedSearchEnum Preset()
  {
    return PredefinedSearchEnum.MacAddress;
  }
}

/// <summary>
/// PhoneNumber has no entry in the word-file table, and both IsEnabled and IsActive return false.
/// </summary>
public class PhoneNumbersSearch : PredefinedSearchBase2
{
  public override string Name()
  {
    return "Properties_Resources_PhoneNumbers";
  }

  public override string Pattern()
  {
    return "Properties_Resources_SearchingForPhoneNumbers";
  }

  public override bool IsEnabled()
  {
    return false;
  }

  public override bool IsActive()
  {
    return false;
  }

  public override PredefinedSearchEnum Preset()
  {
    return PredefinedSearchEnum.PhoneNumber;
  }
}
