/*
 * Defines the BadWords predefined search by overriding four members of PredefinedSearchBase: two
 * constant key strings, the matching preset enum value, and the record properties the search
 * covers. Each override returns a fixed value and reads no instance state, so callers may invoke
 * them in any order and any number of times.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder16 : PredefinedSearchBase
{
    /// <summary>
    /// Marked NonSerialized, so serializers that honor that attribute skip this field; no member of
    /// this class reads or writes it.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        // Returns the same constant key on every call; Pattern below supplies a second, separate
        // key.
        return "Properties_Resources_BadWords";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForSexualWords";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Ties this builder to the BadWords member of PredefinedSearchEnum.
        return PredefinedSearchEnum.BadWords;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // A new 54-entry array is built on each call, so a caller that casts and changes it never
        // affects the next caller. It is the longest hand-written list among these builders,
        // spanning message text, Uin and mail address fields, file and cache paths, password login
        // and host, event log fields and contact names.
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
            SearchProperty.Mood,
            SearchProperty.About
        };
    }
}
