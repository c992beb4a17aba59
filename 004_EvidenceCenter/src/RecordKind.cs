/// <summary>
/// Record kinds 1–5, with Unknown as the zero default.
/// </summary>
public enum RecordKind
{
	Unknown = 0,
	Option1 = 1,
	Option2 = 2,
	Option3 = 3,
	Option4 = 4,
	Option5 = 5
}
