/*
 * Two messenger searchers that recognise SQLite database files and turn each matching file into
 * one instant-messaging profile. For each candidate file, LoadProfiles tests the file name and
 * then checks that the database contains a given table, yielding at most one profile built by the
 * factory. The two types differ only in the messenger type they report and in the name test, an
 * exact name match versus a prefix-and-suffix match.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatsDatabaseParser : MessengerSearcherAltBase
{
    [NonSerialized]
    private string cachedName;
    private const string DatabaseFileName = "fring.db";
    internal const string ChatsTableName = "Chats_Table";
    #region Методы
    public sealed override MessengerType GetMessengerType()
    {
        return MessengerType.Fring;
    }
    protected sealed override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
    {
        // The name test runs first, so the table check is only reached for files whose name
        // matches; both comparisons ignore case.
        if (file.Name.Equals(ProfileHelper.TransformText("", 2), StringComparison.OrdinalIgnoreCase) && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 2), options))
        {
            ImProfile profile = ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
            yield return profile;
        }
        else
        {
            // A non-matching file yields an empty sequence rather than null, so callers can always
            // enumerate the result.
            yield break;
        }
    }
    #endregion
}

internal sealed class ActivitiesDatabaseParser : MessengerSearcherAltBase
{
    [NonSerialized]
    private string cachedName;
    private const string FilePrefix = "es";
    private const string FileExtension = ".db";
    internal const string ActivitiesTableName = "activities";
    #region Методы
    public sealed override MessengerType GetMessengerType()
    {
        return MessengerType.FringActivities;
    }
    protected sealed override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
    {
        // The table check is only reached after both the start and the end of the name match, each
        // compared ignoring case.
        if (file.Name.StartsWith(ProfileHelper.TransformText("", 18), StringComparison.OrdinalIgnoreCase) && file.Name.EndsWith(ProfileHelper.TransformText("", 18), StringComparison.OrdinalIgnoreCase) && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 18), options))
        {
            ImProfile profile = ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
            yield return profile;
        }
        else
        {
            yield break;
        }
    }
    #endregion
}
