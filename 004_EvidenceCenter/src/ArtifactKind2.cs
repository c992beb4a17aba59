/// <summary>
/// Coarse artifact content kinds, with Unknown as the zero default.
/// </summary>
public enum ArtifactKind2
{
	Unknown = 0,
	Document = 1,
	Picture = 2,
	Video = 3,
	Text = 4,
	Archive = 5,
	Database = 6,
	Other = 7
}
