/// <summary>
/// Report formats 1–7 plus 255; zero, the default, is unnamed.
/// </summary>
public enum ReportFormat
{
	Option1 = 1,
	Option2 = 2,
	Option3 = 3,
	Option4 = 4,
	Option5 = 5,
	Option6 = 6,
	Option7 = 7,
	Option255 = 255
}
