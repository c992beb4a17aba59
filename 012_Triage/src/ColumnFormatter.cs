/// <summary>
/// Puts a date column's two forms and its time zone into one cell.
/// </summary>
internal static class ColumnFormatter
{
	/// <summary>
	/// "first (second zone)"; without a zone name "first (second)", without a second date the
	/// first alone.
	/// </summary>
	public static string FormatCell(string first, string second, string zoneName)
	{
		if (string.IsNullOrEmpty(second))
		{
			return first;
		}
		string inner = string.IsNullOrEmpty(zoneName) ? second : second + " " + zoneName;
		return first + " (" + inner + ")";
	}
}
