/// <summary>The profile of a system file's records; it answers IProfile for them.</summary>
public interface ISystemFileProfile : IProfile
{
}
