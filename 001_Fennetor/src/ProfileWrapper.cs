using Fennetor.Core;

/// <summary>
/// A found profile handed on as a search result.
/// </summary>
internal class ProfileWrapper : ProfileEntry
{
    public ProfileWrapper(IProfile profile)
    {
        Profile = profile;
    }

    public IProfile Profile { get; }
}
