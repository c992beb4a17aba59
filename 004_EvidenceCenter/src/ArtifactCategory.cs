/// <summary>
/// Byte-backed category codes; values 1–16, 17–23 and 255 are named, so 0, the default of a new
/// field, matches none.
/// </summary>
public enum ArtifactCategory : byte
{
	Option1 = 1,
	Option2 = 2,
	Option3 = 3,
	Option4 = 4,
	Option5 = 5,
	Option6 = 6,
	Option7 = 7,
	Option8 = 8,
	Option9 = 9,
	Option10 = 10,
	Option11 = 11,
	Option12 = 12,
	Option13 = 13,
	Option14 = 14,
	Option15 = 15,
	Option16 = 16,
	Option255 = 255,
	Registry = 17,
	Audio = 18,
	NotificationArtifact = 19,
	SystemFileForOfflineCloudSync = 20,
	SystemFile = 21,
	Mime = 22,
	SystemEventLog = 23
}
