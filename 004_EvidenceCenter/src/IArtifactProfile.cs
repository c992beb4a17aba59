/// <summary>
/// A profile that an analyzer builds from the artifacts of one program (for example a peer-to-peer
/// client).
/// </summary>
public interface IArtifactProfile
{
}
