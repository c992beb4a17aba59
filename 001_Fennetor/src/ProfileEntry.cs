/// <summary>
/// One result of a profile search: the profile found.
/// </summary>
public interface ProfileEntry
{
    IProfile Profile { get; }
}
