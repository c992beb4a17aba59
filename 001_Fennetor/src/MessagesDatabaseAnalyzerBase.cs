using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using Fennetor.Core;
using EvidenceCenter.Base.Analyzers;

/// <summary>
/// Base class for analyzers which scan a directory for messages SQLite databases.
/// </summary>
internal abstract class MessagesDatabaseAnalyzerBase : TypedProfileBase<EvidenceCenter.DataModel.Interfaces.ApplicationProfile>
{
    private const int LengthOfPhoneNumber = 9;
    private const string ThreadsPackageName = "com.burbn.barcelona";
    internal const string DatabaseExtension = ".db";
    internal const string MessagesFolderName = "messages";
    internal const string ThreadsFolderName = "threads";

    /// <summary>
    /// Defines the ApplicationType value written in the DB for this profile.
    /// </summary>
    protected abstract EvidenceCenter.DataModel.Interfaces.ApplicationType GetApplicationType();

    protected override IEnumerable<EvidenceCenter.DataModel.Interfaces.ApplicationProfile> LoadProfiles(
        IVolume key,
        DirectoryInfo profilesPath,
        FileInfo fileOfProfile,
        IList<string> subPaths,
        int subPathNum,
        IList<IProfile> alreadyCreated,
        ITaskLogger options)
    {
        if (NameMatcher.AreEqual(profilesPath.Name, MessagesFolderName))
        {
            yield break;
        }

        string addressbookid;
        if (MatchesDatabase(fileOfProfile, options, out addressbookid))
        {
            yield return new EvidenceCenter.DataModel.Interfaces.ApplicationProfile(
                GetApplicationType(), this, fileOfProfile.FullName, DisplayName, key.Id, addressbookid, false);
        }
    }

    /// <summary>
    /// Does the file given match the messages database criteria ?
    /// </summary>
    /// <param name="file"></param>
    /// <param name="options"></param>
    /// <param name="attachid"></param>
    /// <returns>true if it matches</returns>
    protected abstract bool MatchesDatabase(FileInfo file, ITaskLogger options, out string attachid);

    /// <summary>
    /// Check if the file name is a numeric id with the database extension and the file holds the messages tables
    /// </summary>
    protected static bool MatchesFileName(FileInfo file, ITaskLogger options, out string id)
    {
        id = string.Empty;
        string fileName = file.Name;

        if (!NameMatcher.EndsWith(fileName, DatabaseExtension))
        {
            return false;
        }

        id = NameMatcher.TrimMarker(fileName, DatabaseExtension);

        if (id.Length < LengthOfPhoneNumber || !id.All(char.IsDigit))
        {
            return false;
        }

        return SqliteDatabase.FileContainsAllTables(file, new string[] { MessagesFolderName, ThreadsFolderName }, options);
    }

    /// <summary>
    /// Check if the parent of the file's folder holds a threads folder
    /// </summary>
    protected static bool GetFilePath(FileInfo file)
    {
        using (var directory = file.Directory)
        using (var parentFolderPath = directory != null ? directory.Parent : null)
        {
            return parentFolderPath != null
                && parentFolderPath.GetDirectories("*").Any(d => NameMatcher.AreEqual(d.Name, ThreadsFolderName));
        }
    }
}
