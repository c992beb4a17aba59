/*
 * Defines the DisposableEmails predefined search: constant keys, the enum value and a list of
 * sender, recipient and account fields to scan.
 */
using System;
using System.Collections.Generic;

public class PredefinedSearchBuilder22 : PredefinedSearchBase
{
    /// <summary>
    /// Skipped by serializers that honor NonSerialized; unused inside this class.
    /// </summary>
    [NonSerialized]
    internal string CachedKey;

    public override string Name()
    {
        return "Properties_Resources_DisposableEmails";
    }

    public override string Pattern()
    {
        return "Properties_Resources_SearchingForDisposableEmails";
    }

    public override PredefinedSearchEnum Preset()
    {
        // Links this builder to PredefinedSearchEnum.DisposableEmails.
        return PredefinedSearchEnum.DisposableEmails;
    }

    public override IEnumerable<SearchProperty> GetSearchTypes()
    {
        // Builds a fresh 25-entry array on each call. It centers on Uin, sender, receiver, Bcc,
        // Cc, return path, account and password login fields, leaves out every file name, path and
        // title field, and is the only hand-written list here that includes ContactEmail.
        return new SearchProperty[]
        {
            SearchProperty.Text,
            SearchProperty.CombinedText,
            SearchProperty.ConversationFromUin,
            SearchProperty.ConversationToUin,
            SearchProperty.FromUin,
            SearchProperty.ToUin,
            SearchProperty.Sender,
            SearchProperty.Receiver,
            SearchProperty.BccAddress,
            SearchProperty.CcAddress,
            SearchProperty.SentToAddress,
            SearchProperty.Body,
            SearchProperty.Value,
            SearchProperty.PasswordLogin,
            SearchProperty.Description,
            SearchProperty.EventLogDescription,
            SearchProperty.MailReturnPath,
            SearchProperty.Organizer,
            SearchProperty.Notes,
            SearchProperty.NoteName,
            SearchProperty.Address,
            SearchProperty.Account,
            SearchProperty.Mood,
            SearchProperty.About,
            SearchProperty.ContactEmail
        };
    }
}
