using System;
using System.Globalization;

/// <summary>
/// Number texts as the stores and logs write them, and the prefix test the URL and
/// MIME checks use.
/// </summary>
public static partial class TextUtil
{
    /// <summary>
    /// The number in invariant digits, e.g. 12 gives "12"; the short name the writers call it by.
    /// </summary>
    public static string l(int value) => ToInvariantString(value);

    public static string ToInvariantString(int value) => value.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Whether the text starts with the prefix, ignoring case; a null text or prefix never matches.
    /// </summary>
    public static bool x(string text, string prefix)
    {
        if (text == null || prefix == null)
            return false;
        return text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
    }
}
