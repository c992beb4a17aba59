using System.Globalization;
using System.Net;

/// <summary>
/// Turns values into text that can be put into report templates: numbers in the invariant
/// culture, free text HTML-encoded.
/// </summary>
internal static class FileNameSanitizer
{
	public static string ToInvString(float value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	public static string ToInvString(int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	public static string l(int value)
	{
		return ToInvString(value);
	}

	public static string ExportFilterString(string value)
	{
		return WebUtility.HtmlEncode(value ?? string.Empty);
	}
}
