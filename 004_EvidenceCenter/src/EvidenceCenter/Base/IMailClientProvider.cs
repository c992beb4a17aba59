namespace EvidenceCenter.Base;

/// <summary>
/// A mail profile, folder or message that knows the mail client it came from.
/// </summary>
public interface IMailClientProvider
{
    MailClientType MailClientType { get; }
}
