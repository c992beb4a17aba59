/// <summary>
/// Scan result: Found or Missing, with Unknown as the zero default.
/// </summary>
public enum ScanState
{
	Unknown = 0,
	Found = 1,
	Missing = 2
}
