/// <summary>A mail client's profile: mails and mail contacts take their profile and disk from it.</summary>
public interface IMailProfile : IProfile
{
}
