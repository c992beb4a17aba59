/// <summary>
/// Sort order, Ascending by default as zero.
/// </summary>
public enum SortDirection
{
	Ascending = 0,
	Descending = 1
}
