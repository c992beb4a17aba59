/// <summary>
/// Filter modes numbered 0–8 in sequence; zero is the default.
/// </summary>
public enum FilterMode
{
	Option0 = 0,
	Option1 = 1,
	Option2 = 2,
	Option3 = 3,
	Option4 = 4,
	Option5 = 5,
	Option6 = 6,
	Option7 = 7,
	Option8 = 8
}
