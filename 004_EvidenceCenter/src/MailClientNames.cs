/*
 * Turns a MailClientType into the text shown for it, using a fixed table and falling back to the
 * enum's own name for types the table lacks.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

public static class MailClientNames
{
    /// <summary>
    /// Several types share text: AppleMail, MacMail and IPhoneAppleMail all map to "Apple Mail",
    /// and AndroidYahoo and IPhoneYahoo both map to "Yahoo Mail", so a display name cannot be
    /// mapped back to a single type.
    /// </summary>
    private static readonly Dictionary<MailClientType, string> DisplayNames = new Dictionary<MailClientType, string>
    {
        { MailClientType.AndroidEmail, "Android mail" },
        { MailClientType.AndroidGmail, "Gmail" },
        { MailClientType.AndroidMailru, "Mail.ru Mail" },
        { MailClientType.AndroidYahoo, "Yahoo Mail" },
        { MailClientType.AndroidYandex, "Yandex Mail" },
        { MailClientType.AppleMail, "Apple Mail" },
        { MailClientType.BlackberryMail, "Blackberry mail" },
        { MailClientType.EML, "EML" },
        { MailClientType.GmailOffline, "Gmail Offline" },
        { MailClientType.IPhoneMailru, "Mail.Ru Mail" },
        { MailClientType.IPhoneRecents, "Recents" },
        { MailClientType.IPhoneYahoo, "Yahoo Mail" },
        { MailClientType.MacMail, "Apple Mail" },
        { MailClientType.Mbox, "Mbox" },
        { MailClientType.MSG, "MSG" },
        { MailClientType.Outlook, "Outlook" },
        { MailClientType.OutlookExpress, "Outlook Express" },
        { MailClientType.TheBat, "The Bat!" },
        { MailClientType.Thunderbird, "Thunderbird" },
        { MailClientType.WindowsLiveMail, "Windows Live Mail" },
        { MailClientType.Mail163, "Mail 163" },
        { MailClientType.IPhoneAppleMail, "Apple Mail" },
        { MailClientType.HotMail, "Hot Mail" },
        { MailClientType.AndroidInboxMail, "InboxMail" },
    };

    public static string GetDisplayName(MailClientType clientType)
    {
        string displayName;
        if (DisplayNames.TryGetValue(clientType, out displayName))
        {
            return displayName;
        }

        // An enum member missing from the table returns its identifier, so a member named X
        // returns "X". A value outside the enum returns its number as text.
        return clientType.ToString();
    }
}
