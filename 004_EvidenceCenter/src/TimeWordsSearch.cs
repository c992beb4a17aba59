/*
 * Defines the time-words predefined search. It returns resource keys for its display name and
 * progress text, tags itself with the TimeWords preset, and lists the item properties the search
 * is applied to. No matching logic is written in this class.
 */
using System;
using System.Collections.Generic;


public class TimeWordsSearch : PredefinedSearchBase
{
    /// <summary>
    /// NonSerialized makes formatters that honor the attribute skip this field, so after
    /// deserialization it reads back as null.
    /// </summary>
    [NonSerialized]
    internal string QueryText;

    public override string Name()
    {
        // The value has the form of a resource key rather than literal display text. Pattern below
        // follows the same form.
        return "Properties_Resources_TimeWords";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForTimeWords";
    }

    public override PredefinedSearchEnum Preset()
    {
        return PredefinedSearchEnum.TimeWords;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Each call builds a fresh array, so a caller that changes the returned sequence does not
        // affect later calls. The list spans message, mail, file, event-log, calendar, note and
        // contact fields.
        return new SearchProperty[]
        {
            SearchProperty.Text, SearchProperty.CombinedText, SearchProperty.ConversationFromUin, SearchProperty.ConversationToUin,
            SearchProperty.FromUin, SearchProperty.ToUin, SearchProperty.Subject, SearchProperty.Sender, SearchProperty.Topic,
            SearchProperty.Receiver, SearchProperty.BccAddress, SearchProperty.CcAddress, SearchProperty.SentToAddress,
            SearchProperty.Body, SearchProperty.Link, SearchProperty.UserName, SearchProperty.Value, SearchProperty.PageName,
            SearchProperty.UrlFile, SearchProperty.Directory, SearchProperty.GeneralFileName, SearchProperty.GeneralFileLocation,
            SearchProperty.PasswordLogin, SearchProperty.PasswordHost, SearchProperty.Name, SearchProperty.InstalledAppName,
            SearchProperty.CacheFilePath, SearchProperty.FormName, SearchProperty.EventLogSourceName, SearchProperty.EventLogComputerName,
            SearchProperty.Description, SearchProperty.EventLogDescription, SearchProperty.TargetPath, SearchProperty.UnprotectedFilePath,
            SearchProperty.ConversationParticipants, SearchProperty.MailReturnPath, SearchProperty.MailAttachmentFileName,
            SearchProperty.MailFolder, SearchProperty.NetBiosName, SearchProperty.DriveLabel, SearchProperty.PlaceName,
            SearchProperty.Organizer, SearchProperty.Location, SearchProperty.Notes, SearchProperty.NoteName, SearchProperty.Address,
            SearchProperty.Account, SearchProperty.Provider, SearchProperty.Title, SearchProperty.FirstName, SearchProperty.LastName,
            SearchProperty.Nick, SearchProperty.Mood, SearchProperty.About
        };
    }
}
