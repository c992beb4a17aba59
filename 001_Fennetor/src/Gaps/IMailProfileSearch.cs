using EvidenceCenter.Base;

/// <summary>
/// A profile source that finds the profiles of one mail client.
/// </summary>
public interface IMailProfileSearch : IProfileSearchStrategy
{
    MailClientType GetMailClientType();
}
