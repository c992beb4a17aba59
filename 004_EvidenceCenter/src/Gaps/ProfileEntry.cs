/// <summary>A search or save result that belongs to a profile.</summary>
public interface ProfileEntry
{
    IProfile Profile { get; }
}
