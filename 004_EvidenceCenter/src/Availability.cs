/// <summary>
/// Whether an item is present, partial or missing; zero means Unknown.
/// </summary>
public enum Availability
{
	Unknown = 0,
	Available = 1,
	Partial = 2,
	Missing = 3
}
