/// <summary>
/// Device kinds numbered 0–9 in sequence; zero is the default.
/// </summary>
public enum DeviceKind
{
	Code0 = 0,
	Code1 = 1,
	Code2 = 2,
	Code3 = 3,
	Code4 = 4,
	Code5 = 5,
	Code6 = 6,
	Code7 = 7,
	Code8 = 8,
	Code9 = 9
}
