namespace EvidenceCenter.Base.ArtifactPathes;

/// <summary>
/// Where an artifact came from (a file, a carved area, a database row, a plist key or a registry
/// value); <see cref="ArtifactOrigin"/> is the record of it.
/// </summary>
public interface ArtifactBase3
{
}
