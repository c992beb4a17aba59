/// <summary>
/// Anything that exposes its associated profile.
/// </summary>
public interface IProfileHolder
{
	IProfile Profile { get; }
}
