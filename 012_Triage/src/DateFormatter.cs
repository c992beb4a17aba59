using System;
using System.Globalization;

/// <summary>
/// Formats a date for a report cell; a missing or default date gives the pad text instead.
/// </summary>
internal static class DateFormatter
{
	public static string FormatDate(DateTime? date, string padString)
	{
		if (!date.HasValue || date.Value == default(DateTime))
		{
			return padString;
		}
		return date.Value.ToString(CultureInfo.CurrentCulture);
	}
}
