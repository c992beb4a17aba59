namespace EvidenceCenter.Base.Registry
{
    /// <summary>
    /// An artifact found in the registry; its type chooses its icon.
    /// </summary>
    public interface IRegistryArtifact : IKeyAbstraction
    {
        RegistryArtifactType ArtifactType { get; }
    }
}
