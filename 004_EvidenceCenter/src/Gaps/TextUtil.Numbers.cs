using System;
using System.Globalization;

/// <summary>
/// Number and byte texts as the stores and logs write them, and the prefix test the URL and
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
    /// The bytes as hex pairs joined by the separator (none when null), in upper or lower case;
    /// null for no bytes. E.g. { 0x0A, 0xFF } with "-" gives "0A-FF" in upper case.
    /// </summary>
    public static string FormatBytes(byte[] bytes, string separator, bool upperCase)
    {
        if (bytes == null)
            return null;
        string pairFormat = upperCase ? "X2" : "x2";
        var text = new System.Text.StringBuilder(bytes.Length * (2 + (separator ?? string.Empty).Length));
        for (int i = 0; i < bytes.Length; i++)
        {
            if (i > 0 && separator != null)
                text.Append(separator);
            text.Append(bytes[i].ToString(pairFormat, CultureInfo.InvariantCulture));
        }
        return text.ToString();
    }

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
