/// <summary>
/// Page measures of the reports.
/// </summary>
internal static class LayoutConstants
{
	/// <summary>
	/// The width of a report page in pixels: A4 (210 mm) at 96 dpi.
	/// </summary>
	public const int PageWidth = 794;
}
