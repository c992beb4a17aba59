using EvidenceCenter.Base;
using Fennetor.Ui.Icons;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// 015: the icon file names the reports and trees show for found items.
    /// </summary>
    public class Part015Tests
    {
        [Theory]
        // A brand with its own icon keeps the casing of its file name.
        [InlineData(MailClientType.Outlook, "Outlook.ico")]
        [InlineData(MailClientType.Gmail, "gmail.ico")]
        // Containers and sources without a brand share the generic mail icon.
        [InlineData(MailClientType.MBox, "mail.ico")]
        [InlineData(MailClientType.Unknown, "mail.ico")]
        // Clients that share one icon file.
        [InlineData(MailClientType.VkMail, "mailrumail.ico")]
        [InlineData(MailClientType.RUMail, "mailrumail.ico")]
        // EML files use "email", not the generic "mail".
        [InlineData(MailClientType.EML, "email.ico")]
        // Values with no case of their own fall back to the generic icon, never to no icon.
        [InlineData(MailClientType.AndroidEmail, "mail.ico")]
        public void MailIcon_FollowsTheClient(MailClientType client, string expected)
        {
            Assert.Equal(expected, MailIcons.GetIconName(client));
        }
    }
}
