using System;

/// <summary>
/// String helpers for names built from a base and a suffix.
/// </summary>
public static partial class TextUtil
{
	/// <summary>
	/// Removes one trailing occurrence of the suffix, compared as given; other text is returned
	/// unchanged.
	/// </summary>
	public static string TrimEnd(string text, string suffix, StringComparison comparison)
	{
		if (text.EndsWith(suffix, comparison))
			return text.Substring(0, text.Length - suffix.Length);

		return text;
	}
}
