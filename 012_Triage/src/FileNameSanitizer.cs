using System;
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

	public static string ExportFilterString(string value)
	{
		return WebUtility.HtmlEncode(value ?? string.Empty);
	}
	/// <summary>
	/// Replaces each of <paramref name="invalidChars"/> in <paramref name="value"/> by
	/// <paramref name="replacement"/>.
	/// </summary>
	public static string ReplaceChars(string value, char[] invalidChars, char replacement)
	{
		if (string.IsNullOrEmpty(value))
		{
			return value;
		}
		char[] chars = value.ToCharArray();
		for (int i = 0; i < chars.Length; i++)
		{
			if (Array.IndexOf(invalidChars, chars[i]) >= 0)
			{
				chars[i] = replacement;
			}
		}
		return new string(chars);
	}

	/// <summary>
	/// <paramref name="value"/> without <paramref name="prefix"/> at its start (unchanged when it
	/// does not start with it).
	/// </summary>
	public static string RemovePrefix(string value, string prefix, StringComparison comparison)
	{
		if (value != null && value.StartsWith(prefix, comparison))
		{
			return value.Substring(prefix.Length);
		}
		return value;
	}

	/// <summary>
	/// <paramref name="value"/> without <paramref name="suffix"/> at its end (unchanged when it
	/// does not end with it).
	/// </summary>
	public static string RemoveSuffix(string value, string suffix, StringComparison comparison)
	{
		if (value != null && value.EndsWith(suffix, comparison))
		{
			return value.Substring(0, value.Length - suffix.Length);
		}
		return value;
	}
}
