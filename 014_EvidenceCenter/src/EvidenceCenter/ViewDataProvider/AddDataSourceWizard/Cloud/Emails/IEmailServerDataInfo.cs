/*
 * Describes an email server list item with separate IMAP and POP3 host/port settings; Domains has
 * only a getter, so callers edit the returned HashSet in place.
 */
using System.Collections.Generic;

#nullable disable

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud.Emails
{
    public interface IEmailServerDataInfo : IImageListItem
    {
        IServerSettings ImapServerSettings { get; set; }

        IServerSettings Pop3ServerSettings { get; set; }

        HashSet<string> Domains { get; }
    }

    public interface IServerSettings
    {
        string Host { get; set; }

        int Port { get; set; }
    }
}
