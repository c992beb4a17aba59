using System;

public static partial class TextUtil
{
	/// <summary>
	/// Removes one leading occurrence of the prefix, compared as given; other text is returned
	/// unchanged.
	/// </summary>
	public static string RemovePrefix(string text, string prefix, StringComparison comparison)
	{
		if (text.StartsWith(prefix, comparison))
			return text.Substring(prefix.Length);

		return text;
	}
}
