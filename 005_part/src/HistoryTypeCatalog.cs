/*
 * Maps history-record types to display text and groups them into categories for navigation. Three
 * static tables drive everything: getters for localized display names, fixed description strings,
 * and a table from a category type to the types it spans. ExpandTypes reads that last table
 * forward, from a category to its members, while FindCategory searches it in reverse, from a
 * member to a key holding it. GetDisplayName and GetDescription are plain lookups into the other
 * two tables. The tables are built once at type initialization and never changed, so no method
 * depends on the order of calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.WPF.Localization.Locale;

/// <summary>
/// Holds no instance state, and each public method reads exactly one of the three tables.
/// </summary>
public static class HistoryTypeCatalog
{
    /// <summary>
    /// Values are getters rather than strings, so each PropertiesTerms property is read when
    /// GetDisplayName runs, not once when this table is built. Several keys share a term:
    /// EmbeddedData, Registry and SystemFile all yield PropertiesTerms.SystemFiles. Call has no
    /// entry here, though it appears in the other two tables.
    /// </summary>
    private static readonly IReadOnlyDictionary<HistoryType, Func<string>> Names =
        new Dictionary<HistoryType, Func<string>>
        {
            { HistoryType.Audio, () => PropertiesTerms.Audios },
            { HistoryType.Browser, () => PropertiesTerms.Browsers },
            { HistoryType.CarvedData, () => PropertiesTerms.CarvedData },
            { HistoryType.Chat, () => PropertiesTerms.Chats },
            { HistoryType.CloudService, () => PropertiesTerms.CloudServices },
            { HistoryType.CommonFile, () => PropertiesTerms.CommonFiles },
            { HistoryType.Contact, () => PropertiesTerms.Contacts },
            { HistoryType.Crypto, () => PropertiesTerms.CryptoCurrencies },
            { HistoryType.Document, () => PropertiesTerms.Documents },
            { HistoryType.Drone, () => PropertiesTerms.DroneData },
            { HistoryType.EmbeddedData, () => PropertiesTerms.SystemFiles },
            { HistoryType.EncryptedFile, () => PropertiesTerms.EncryptedFiles },
            { HistoryType.EventLog, () => PropertiesTerms.SystemEventLog },
            { HistoryType.Geolocation, () => PropertiesTerms.GeolocationData },
            { HistoryType.Game, () => PropertiesTerms.MultiUserOnlineGames },
            { HistoryType.HashSet, () => PropertiesTerms.HashSets },
            { HistoryType.InstalledApp, () => PropertiesTerms.InstalledApplications },
            { HistoryType.MobileApp, () => PropertiesTerms.MobileApplications },
            { HistoryType.Network, () => PropertiesTerms.NetworkTraffic },
            { HistoryType.Other, () => PropertiesTerms.Other },
            { HistoryType.Password, () => PropertiesTerms.Passwords },
            { HistoryType.P2P, () => PropertiesTerms.P2P },
            { HistoryType.Picture, () => PropertiesTerms.Pictures },
            { HistoryType.Registry, () => PropertiesTerms.SystemFiles },
            { HistoryType.Sigma, () => PropertiesTerms.Sigma },
            { HistoryType.SocialNetwork, () => PropertiesTerms.SocialNetworks },
            { HistoryType.SystemFile, () => PropertiesTerms.SystemFiles },
            { HistoryType.Thumbnail, () => PropertiesTerms.Thumbnails },
            { HistoryType.Timeline, () => PropertiesTerms.Timeline },
            { HistoryType.VolatilityDlls, () => PropertiesTerms.VolatilityDllInfo },
            { HistoryType.VolatilityFileScan, () => PropertiesTerms.VolatilityFileScan },
            { HistoryType.VolatilityMalware, () => PropertiesTerms.VolatilityMalware },
            { HistoryType.VolatilityModules, () => PropertiesTerms.VolatilityModules },
            { HistoryType.Video, () => PropertiesTerms.Videos },
            { HistoryType.WebMail, () => PropertiesTerms.Mails },
            { HistoryType.Yara, () => PropertiesTerms.Yara }
        };

    /// <summary>
    /// Unlike Names, these are fixed strings, not read from PropertiesTerms. The key sets differ:
    /// Call appears here, while Audio, EncryptedFile, Other, Registry and SystemFile do not, so
    /// GetDescription gives an empty string for those five.
    /// </summary>
    private static readonly IReadOnlyDictionary<HistoryType, string> Tooltips =
        new Dictionary<HistoryType, string>
        {
            { HistoryType.Browser, "Browsers" },
            { HistoryType.Call, "Calls" },
            { HistoryType.CarvedData, "CarvedData" },
            { HistoryType.Chat, "Chats" },
            { HistoryType.CloudService, "CloudServices" },
            { HistoryType.CommonFile, "CommonFiles" },
            { HistoryType.Contact, "Contacts" },
            { HistoryType.Crypto, "CryptoCurrencies" },
            { HistoryType.Document, "Documents" },
            { HistoryType.Drone, "DroneData" },
            { HistoryType.EmbeddedData, "SystemFiles" },
            { HistoryType.EventLog, "SystemEventLog" },
            { HistoryType.Geolocation, "GeolocationData" },
            { HistoryType.Game, "MultiUserOnlineGames" },
            { HistoryType.HashSet, "HashSets" },
            { HistoryType.InstalledApp, "InstalledApplications" },
            { HistoryType.MobileApp, "MobileApplications" },
            { HistoryType.Network, "NetworkTraffic" },
            { HistoryType.Password, "Passwords" },
            { HistoryType.P2P, "P2P" },
            { HistoryType.Picture, "Pictures" },
            { HistoryType.Sigma, "Sigma" },
            { HistoryType.SocialNetwork, "SocialNetworks" },
            { HistoryType.Thumbnail, "Thumbnails" },
            { HistoryType.Timeline, "Timeline" },
            { HistoryType.VolatilityDlls, "VolatilityDllInfo" },
            { HistoryType.VolatilityFileScan, "VolatilityFileScan" },
            { HistoryType.VolatilityMalware, "VolatilityMalware" },
            { HistoryType.VolatilityModules, "VolatilityModules" },
            { HistoryType.Video, "Videos" },
            { HistoryType.WebMail, "Mails" },
            { HistoryType.Yara, "Yara" }
        };

    /// <summary>
    /// Each key is a category, and its array lists the types it expands to. Most keys cover
    /// CarvedData, CommonFile and EmbeddedData. VolatilityModules and VolatilityDlls cover only
    /// EmbeddedData, and Thumbnail only CommonFile. No key appears in any array, and VolatilityInfo
    /// is a key here but in neither of the other tables.
    /// </summary>
    private static readonly IReadOnlyDictionary<HistoryType, HistoryType[]> SupportedNavigationTypes =
        new Dictionary<HistoryType, HistoryType[]>
        {
            { HistoryType.VolatilityModules, new[] { HistoryType.EmbeddedData } },
            { HistoryType.VolatilityDlls, new[] { HistoryType.EmbeddedData } },
            { HistoryType.Thumbnail, new[] { HistoryType.CommonFile } },
            { HistoryType.SocialNetwork, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Picture, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.P2P, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Password, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.MobileApp, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Network, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.InstalledApp, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.HashSet, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Game, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Geolocation, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.EventLog, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Timeline, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Drone, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.CloudService, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Contact, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Call, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Video, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Chat, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Document, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.WebMail, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Browser, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Crypto, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.VolatilityInfo, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.VolatilityMalware, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.VolatilityFileScan, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Sigma, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } },
            { HistoryType.Yara, new[] { HistoryType.CarvedData, HistoryType.CommonFile, HistoryType.EmbeddedData } }
        };

    /// <summary>
    /// Finds a category that holds the given type, the reverse of ExpandTypes. Only CarvedData,
    /// CommonFile and EmbeddedData occur in the arrays, so any other input comes back unchanged;
    /// for example, FindCategory(Chat) returns Chat.
    /// </summary>
    public static HistoryType FindCategory(HistoryType type)
    {
        // Starting from the input is what yields that unchanged result when no array contains the
        // type.
        var result = type;
        // Each of the three member types sits under many keys, so which key ends up in result
        // depends on the order in which ForEachUntil walks the dictionary. The index argument is
        // not used.
        SupportedNavigationTypes.ForEachUntil((pair, i) =>
        {
            // This is LINQ's Contains over the array, a linear scan of at most three items.
            if (pair.Value.Contains(type))
            {
                result = pair.Key;
                return true;
            }

            return false;
        });

        return result;
    }
    
    /// <summary>
    /// Returns the member types of a category, or the type alone when it is not a key, so the
    /// result is never empty. For example, Thumbnail gives [CommonFile], Chat gives [CarvedData,
    /// CommonFile, EmbeddedData], and Audio gives [Audio].
    /// </summary>
    public static IReadOnlyCollection<HistoryType> ExpandTypes(HistoryType type)
    {
        HistoryType[] result;
        // Non-keys get a new one-item array, so callers can always iterate the result the same
        // way.
        if (!SupportedNavigationTypes.TryGetValue(type, out result))
            return new[] { type };

        // This is the table's own array, returned as is, so every call for the same key yields the
        // same instance.
        return result;
    }

    /// <summary>
    /// Returns null for types absent from Names, such as Call or VolatilityInfo. GetDescription
    /// differs here and falls back to an empty string instead.
    /// </summary>
    public static string GetDisplayName(HistoryType type)
    {
        Func<string> tip;
        if (!Names.TryGetValue(type, out tip))
            return null;

        // Invoking the getter reads the PropertiesTerms property at call time, not when the table
        // was built.
        return tip();
    }

    /// <summary>
    /// Returns the fixed text from Tooltips; for example, Browser gives "Browsers". Types absent
    /// from that table, such as Audio, get an empty string rather than null.
    /// </summary>
    public static string GetDescription(HistoryType type)
    {
        string tip;
        if (!Tooltips.TryGetValue(type, out tip))
            return string.Empty;

        return tip;
    }
}
