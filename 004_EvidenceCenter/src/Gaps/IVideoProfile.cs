/// <summary>The profile of an application's videos; it answers IProfile for them.</summary>
public interface IVideoProfile : IProfile
{
}
