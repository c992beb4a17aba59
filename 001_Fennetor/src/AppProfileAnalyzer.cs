/*
 * Decides which files in a volume yield an application profile, yielding them lazily. A file named
 * with the transformed prefix followed only by digits yields a profile at once. Any other file is
 * considered only if it is the preferences file. Even then, a numeric-suffix file beside it
 * suppresses it. Otherwise it yields one profile for each "sp" or "shared_prefs" folder under its
 * parent that holds the database file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;


sealed class AppProfileAnalyzer : TypedProfileBase<ApplicationProfile>
{
    internal const string PreferencesFileName = "pinterest.xml";
    internal const string DatabaseFileName = "exoplayer_internal.db";
    internal const string DatabaseFolderName = "pinterest-db";
    [NonSerialized]
    string packagName;
    static readonly string DatabaseSearchPattern = ProfileHelper.TransformText("", 16);
    const string sp = "sp";
    const string shared_prefs = "shared_prefs";

    internal const string ConversationTable = "CONVERSATION";
    internal const string ConversationMessageTable = "CONVERSATION_MESSAGE";
    internal const string UserTable = "USER";
    internal const string PlaceTable = "PLACE";

    protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo profileFolder, FileInfo filePath, IList<string> userChoices, int userVersion, IList<IProfile> profiles, ITaskLogger statistics)
    {
        IKeyAbstraction masterKey = context;
        var folderWithDb = profileFolder;
        var portableFile = filePath;
        string fileName = portableFile.Name;

        // Numeric-suffix files return here and skip all the preferences and folder checks below.
        if (HasNumericSuffix(fileName))
        {
            yield return new ApplicationProfile(ApplicationType.Pinterest, this, portableFile.FullName, DisplayName, masterKey.Id, null, false);
            yield break;
        }

        if (!IsPinterestPreferencesFile(fileName))
        {
            yield break;
        }

        // A single pattern match whose file name passes HasNumericSuffix is enough to yield
        // nothing for this preferences file.
        if (folderWithDb.GetFileNames(DatabaseSearchPattern).Any(name => HasNumericSuffix(Path.GetFileName(name))))
        {
            yield break;
        }

        DirectoryInfo parent = folderWithDb.Parent;
        // The using block takes a possibly null parent, which C# allows, so the null check sits
        // inside it.
        using (parent)
        {
            if (parent == null)
            {
                yield break;
            }

            string[] array = new string[2] { sp, shared_prefs };
            foreach (string text in array)
            {
                // Each matching folder that holds the database file yields its own profile with
                // the same path, so two qualifying folders give two profiles.
                foreach (DirectoryInfo current in parent.GetDirectories(text))
                {
                    using (DirectoryInfo directoryInfo = current)
                    {
                        if (!directoryInfo.GetFileNames(DatabaseFileName).Any())
                        {
                            continue;
                        }

                        yield return new ApplicationProfile(ApplicationType.Pinterest, this, portableFile.FullName, DisplayName, masterKey.Id, null, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Equality is left entirely to NameMatcher.AreEqual, so its rules for case decide what counts
    /// as a match.
    /// </summary>
    static bool IsPinterestPreferencesFile(string fileName)
    {
        if (NameMatcher.AreEqual(fileName, PreferencesFileName))
        {
            return true;
        }

        return false;
    }

    static bool HasNumericSuffix(string fileName)
    {
        string text;
        if (!NameMatcher.StartsWith(fileName, ProfileHelper.TransformText("", 10)))
        {
            return false;
        }
        // The remainder after the prefix must be non-empty and all digits: the prefix plus "12"
        // passes, while the prefix alone leaves an empty string and returns false.
        if (fileName.Length > ProfileHelper.TransformText("", 10).Length)
        {
            text = fileName.Substring(ProfileHelper.TransformText("", 10).Length);
        }
        else
        {
            text = string.Empty;
        }
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }
        // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9.
        return text.All(char.IsDigit);
    }



    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 11, Minor = 9, Build = 0 };
}
