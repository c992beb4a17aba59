/// <summary>
/// Kind of a registry artifact, stored as its number in the artifact's Kind column.
/// </summary>
public enum ArtifactCategory2
{
}
