/// <summary>
/// One profile that the triage search found.
/// </summary>
public interface IProfileSearchResult
{
    IProfile GetMatchedProfile();
}
