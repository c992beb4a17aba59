using EvidenceCenter.Base;

/// <summary>
/// Base of the mail clients whose profiles are folders: each client names its type and makes its
/// profiles from a folder's or file's path and the name shown for it.
/// </summary>
internal abstract class MailClientBase : ProfileSearcherBase<MailProfile>
{
    public abstract MailClientType GetClientType();

    /// <summary>A profile of this client at <paramref name="path"/>, shown as <paramref name="displayName"/>.</summary>
    protected MailProfile CreateProfile(string path, string displayName)
    {
        return new MailProfile(GetClientType(), this, path, displayName);
    }
}
