/*
 * Builds the icon file name for a mail client type. A switch chooses a base name, and ".ico" is
 * appended once at the end. Several client types share a base name, and generic or unrecognised
 * types fall back to "mail".
 */
using EvidenceCenter.Base;

namespace Fennetor.Ui.Icons
{
    public sealed class MailIcons
    {
        public static string GetIconName(MailClientType mailType)
        {
            // Every branch, including default, assigns result, so it is definitely assigned before
            // the concatenation below.
            string result;
            switch (mailType)
            {
                case MailClientType.Unknown:
                case MailClientType.MBox:
                case MailClientType.Gzip:
                case MailClientType.MailIndex:
                case MailClientType.Email1626:
                case MailClientType.Email1532:
                case MailClientType.STDNetworkCacheMailHtml:
                case MailClientType.Icloud:
                    // Generic formats and unknown sources share the plain mail icon. For example,
                    // MailClientType.MBox yields "mail.ico".
                    result = "mail";
                    break;
                case MailClientType.Outlook:
                    result = "Outlook";
                    break;
                case MailClientType.OutlookExpress:
                    result = "OutlookExpress";
                    break;
                case MailClientType.TheBat:
                    result = "TheBat";
                    break;
                case MailClientType.WindowsLiveMail:
                    result = "WindowsLiveMail";
                    break;
                case MailClientType.AppleMail:
                // Both Apple Mail variants map to one base name, giving "AppleMail.ico".
                case MailClientType.AppleMail2:
                    result = "AppleMail";
                    break;
                case MailClientType.Gmail:
                    result = "gmail";
                    break;
                case MailClientType.Yahoo:
                    result = "yahoo";
                    break;
                case MailClientType.Hotmail:
                    result = "hotmail";
                    break;
                case MailClientType.YandexMail:
                    result = "yandexmail";
                    break;
                case MailClientType.VkMail:
                // VkMail and RUMail both produce "mailrumail.ico".
                case MailClientType.RUMail:
                    result = "mailrumail";
                    break;
                case MailClientType.InboxMail:
                    result = "inboxmail";
                    break;
                case MailClientType.MacMail:
                    result = "MacMail";
                    break;
                case MailClientType.GmailOffline:
                    result = "gmailoffline";
                    break;
                case MailClientType.Thunderbird:
                    result = "Thunderbird";
                    break;
                case MailClientType.EML:
                    result = "email";
                    break;
                // Unlisted values give "mail.ico", the same as Unknown. Unlike the empty-string
                // fallback in the other icon classes, this method never returns a name without a
                // file.
                default:
                    result = "mail";
                    break;
            }

            // The suffix is added only here, so a base name in the switch must not already end in
            // ".ico", or it would be doubled. For example, "Outlook" becomes "Outlook.ico", and
            // the base name's mixed casing is kept as written.
            return result + ".ico";
        }
    }
}
