/// <summary>The profile of a cloud client's files; it answers IProfile for them.</summary>
public interface ICloudFileProfile : IProfile
{
}
