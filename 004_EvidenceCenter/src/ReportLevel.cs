/// <summary>
/// Report levels numbered 0–7 in sequence; zero is the default.
/// </summary>
public enum ReportLevel
{
	Code0 = 0,
	Code1 = 1,
	Code2 = 2,
	Code3 = 3,
	Code4 = 4,
	Code5 = 5,
	Code6 = 6,
	Code7 = 7
}
