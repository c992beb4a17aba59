/// <summary>
/// Subtype of a typed registry item, stored as its number in text form in the item's
/// ShellLinkItemAppId column.
/// </summary>
public enum ArtifactKind4
{
}
