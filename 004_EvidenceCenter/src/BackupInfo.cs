/*
 * Reads the Info, Status and Manifest plists from an iOS backup folder, turns their entries into
 * one string dictionary with some keys renamed to readable labels, and builds a display name from
 * the Info plist. The constructor only works out the three file paths from the folder of the given
 * path. Load must run before Properties or DisplayName hold anything. Entries nested under a
 * Lockdown key are merged in with the top-level ones. IsEncrypted builds and loads an instance for
 * one path, then reads its IsEncrypted entry.
 */
using Fennetor.IO;
using Fennetor.IO.Plist;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.Core.DataModel.Disk;

/// <summary>
/// A class representing iOS backup information
/// </summary>
public sealed class BackupInfo : IDiskInformation
{
    /// <summary>
    /// Info.plist
    /// </summary>
    private const string InfoPlist = "Info.plist";

    /// <summary>
    /// Status.plist
    /// </summary>
    private const string StatusPlist = "Status.plist";

    /// <summary>
    /// Manifest.plist
    /// </summary>
    private const string ManifestPlist = "Manifest.plist";

    /// <summary>
    /// Info file
    /// </summary>
    private readonly string infoFile;

    /// <summary>
    /// Status file
    /// </summary>
    private readonly string statusFile;

    /// <summary>
    /// Manifest file
    /// </summary>
    private readonly string manifestFile;

    /// <summary>
    /// Passed to the plist reader, and its SafeLoggedHandler wraps each file read.
    /// </summary>
    private readonly IBasicLogger logger;

    /// <summary>
    /// A string representation of the display name
    /// </summary>
    private string displayName;
    /// <summary>
    /// A dictionary of BackupInfo properties
    /// </summary>
    private IDictionary<string, string> properties;
    //<key>Lockdown</key>
    private const string LockdownKey = "Lockdown";
    /// <summary>
    /// Maps raw plist keys to the labels used as Properties keys; keys not listed keep their raw
    /// name.
    /// </summary>
    private static readonly Dictionary<string, string> BackupInfoKeyToDescr = new Dictionary<string, string>()
    {
        {"ProductVersion", "Product Version"},
        {"ProductType", "Product Type"},
        {"UniqueDeviceID","UUID"},
        {"SerialNumber","Serial Number"},
        {"DeviceName","Product Name"}
    };
    /// <summary>
    /// Creates a new iOS Backup information file object
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="infoPlist">The location of Info.plist</param>
    public BackupInfo(IBasicLogger logger, string infoPlist)
    {
        this.logger = logger;
        // With a null or empty path, or one with no directory part, the three file paths stay
        // null.
        if (string.IsNullOrEmpty(infoPlist))
        {
            return;
        }
        string directory = Path.GetDirectoryName(infoPlist);
        if (string.IsNullOrEmpty(directory))
        {
            return;
        }
        // Only the folder of the given path is used, so any file inside the backup folder can be
        // passed; the plist names are fixed.
        infoFile = Path.Combine(directory, InfoPlist);
        statusFile = Path.Combine(directory, StatusPlist);
        manifestFile = Path.Combine(directory, ManifestPlist);
    }

    /// <summary>
    /// A string representation of the name of the iOS Backup
    /// </summary>
    public string DisplayName
    {
        get { return displayName; }
        private set { displayName = value; }
    }

    /// <summary>
    /// Backup plists supply no phone number here, so it is always empty.
    /// </summary>
    public string PhoneNumber => string.Empty;

    /// <summary>
    /// A dictionary of BackupInfo properties
    /// </summary>
    public IDictionary<string, string> Properties
    {
        get
        {
            return properties;
        }
        private set
        {
            properties = value;
        }
    }

    public void Load()
    {
        // Filled locally and assigned once at the end. Info.plist is read first, then Status, then
        // Manifest, and AddProperties skips keys already present, so an earlier file's value wins
        // for a shared key.
        Dictionary<string, string> tempProperties = new Dictionary<string, string>();

        if (File.Exists(infoFile))
        {
            logger.SafeLoggedHandler(() =>
            {
                IDictionary<string, object> d =
                    PlistReader.ReadPlist(infoFile, logger, PlistType.Binary) as IDictionary<string, object>;
                if (d == null)
                {
                    return;
                }

                // DisplayName comes only from Info.plist, so it is left unchanged when that file
                // is missing or not a dictionary.
                DisplayName = OutputStringFromDictionary(d);
                AddProperties(d, tempProperties);
            });
        }

        if (File.Exists(statusFile))
        {
            logger.SafeLoggedHandler(() =>
            {
                IDictionary<string, object> d =
                    PlistReader.ReadPlist(statusFile, logger, PlistType.Binary) as IDictionary<string, object>;
                if (d == null)
                {
                    return;
                }

                AddProperties(d, tempProperties);
            });
        }

        if (File.Exists(manifestFile))
        {
            logger.SafeLoggedHandler(() =>
            {
                IDictionary<string, object> d =
                    PlistReader.ReadPlist(manifestFile, logger, PlistType.Binary) as IDictionary<string, object>;
                if (d == null)
                {
                    return;
                }

                AddProperties(d, tempProperties);
            });
        }

        // After Load, Properties is never null; it is empty when no file gave a dictionary.
        Properties = tempProperties;
    }

    /// <summary>
    /// Parses a UTC timestamp of the form yyyy-MM-ddTHH:mm:ssZ and reformats it with the app's
    /// configured date and time formats joined by a space; text that does not match is returned
    /// unchanged.
    /// </summary>
    private string NormalizeDateString(string dateStr)
    {
        var settings = AppServices.AnalysisSettings;
        var dateStringFormat = settings.DateFormat + " " + settings.TimeFormat;

        DateTime dateValue;
        string libFormat = "yyyy-MM-dd" + 'T' + "HH:mm:ss" + 'Z';

        if (DateParser.TryParseExactCustom(dateStr, libFormat, out dateValue))
        {
            return DateParser.FormatDate(
                dateValue, dateStringFormat, "", false);
        }

        return dateStr;
    }
    /// <summary>
    /// Parses the dictionary of properties to the pretty display name
    /// </summary>
    /// <param name="properties">A dictionary containing the backup information  properties</param>
    private string OutputStringFromDictionary(IDictionary<string, object> properties)
    {
        object deviceName;
        // "Display Name" is preferred and "Device Name" is the fallback. If neither is present the
        // result is empty, and no version or date is appended.
        if (!properties.TryGetValue("Display Name", out deviceName)
            && !properties.TryGetValue("Device Name", out deviceName))
        {
            return string.Empty;
        }

        // A non-string name becomes null through the cast, and the builder then starts empty.
        StringBuilder displayNameBuilder = new StringBuilder(deviceName as string);

        object deviceFormat;
        // Example: name "Phone" and version "14.2" give "Phone (14.2)", followed by a space and
        // the formatted backup date if one is present.
        if (properties.TryGetValue("Product Version", out deviceFormat))
        {
            displayNameBuilder.Append(string.Format(" ({0})", deviceFormat as string));
        }

        object lastBackup;
        if (properties.TryGetValue("Last Backup Date", out lastBackup))
        {
            displayNameBuilder.Append(string.Format(" {0}", NormalizeDateString(lastBackup as string)));
        }

        return displayNameBuilder.ToString();
    }

    private static void AddProperties(IDictionary<string, object> fileProperties, IDictionary<string, string> targetProperties)
    {
        object lockdownProperty;
        // With a Lockdown entry, the top-level pairs are added first and then Lockdown's own
        // pairs, so a top-level value wins over a Lockdown value for the same key.
        if (fileProperties.TryGetValue(LockdownKey, out lockdownProperty))
        {
            AddProperties((IEnumerable<KeyValuePair<string, object>>)fileProperties, targetProperties);
            AddProperties(lockdownProperty as IDictionary<string, object>, targetProperties);
        }
        else
        {
            AddProperties((IEnumerable<KeyValuePair<string, object>>)fileProperties, targetProperties);
        }
    }

    private static void AddProperties(IEnumerable<KeyValuePair<string, object>> fileProperties,
        IDictionary<string, string> targetProperties)
    {
        foreach (KeyValuePair<string, object> curPair in fileProperties)
        {
            string key;
            // Example: "SerialNumber" is stored as "Serial Number", while an unlisted key such as
            // "IsEncrypted" keeps its name.
            if (!BackupInfoKeyToDescr.TryGetValue(curPair.Key, out key))
            {
                key = curPair.Key;
            }
            // The first value seen for a key is kept. This also stops Add from throwing on a
            // duplicate key.
            if (targetProperties.ContainsKey(key))
            {
                continue;
            }
            string valueString = ValueToString(curPair.Value);
            // Null marks a value that has no useful text; its key is left out.
            if (valueString != null)
            {
                targetProperties.Add(key, valueString);
            }
        }
    }

    private static string ValueToString(object value)
    {
        if (value is string)
        {
            return value as string;
        }
        else if (value is DateTime)
        {
            // Passes a null format and leaves the choice of date layout to DateParser.
            return DateParser.FormatDate((DateTime)value, null, "", false);
        }
        else if (value is IList<object>)
        {
            IList<object> asList = value as IList<object>;

            // Only string elements are kept. Example: a list of "a", 3, "b" becomes "a, b".
            return string.Join(", ", asList.OfType<string>());
        }
        else
        {
            // Numbers and booleans come through their own ToString, so true becomes "True". A
            // value whose ToString only gives its type name, such as a nested dictionary, returns
            // null and is dropped.
            string strValue = value.ToString();
            string type = value.GetType().ToString();
            if (TextUtil.AreEqual(strValue, type))
            {
                return null;
            }
            return strValue;
        }
    }

    /// <summary>
    /// Detects if the backup that a given file belongs to is encrypted
    /// </summary>
    /// <param name="file">the file to be tested</param>
    /// <returns>true in case the backup is marked as encrypted; otherwise it returns false</returns>
    public static bool IsEncrypted(string file)
    {
        // The secondary store serves as the logger for both the wrapper and the loaded instance.
        var logger = AppServices.SecondaryStore;
        return logger.SafeLoggedHandler(() =>
        {
            var br = new BackupInfo(logger, file);
            br.Load();

            string encryptedValue;
            // True only when the loaded Properties hold an IsEncrypted value that parses as true.
            // Example: "True" gives true, while "False", "yes" or a missing key give false. The
            // default passed to SafeLoggedHandler is false.
            return br.Properties != null
                && br.Properties.Any()
                && br.Properties.TryGetValue("IsEncrypted", out encryptedValue)
                && bool.TryParse(encryptedValue, out var isEncrypted)
                && isEncrypted;
        }, defaultReturnObject: false);
    }

}
