/// <summary>
/// A search engine entry seen as a triage search result. A picture the skin scorer looked at
/// comes wrapped with its match flag; an entry matched against a hash set is a hash-set result.
/// </summary>
public class FoundProfile : IImageSearchResult
{
    private readonly ProfileEntry _entry;

    protected FoundProfile(ProfileEntry entry)
    {
        _entry = entry;
    }

    public static IProfileSearchResult Create(ProfileEntry entry)
    {
        if (entry is FileHashEntry hashEntry)
        {
            return new HashSetMatchResult(hashEntry);
        }
        return new FoundProfile(entry);
    }

    public IProfile GetMatchedProfile() => _entry.Profile;

    public bool IsSkinDetected() => _entry is ProfileWrapper3 scored && scored.IsEnabled();
}
