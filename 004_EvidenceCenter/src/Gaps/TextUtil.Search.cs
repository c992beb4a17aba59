using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public static partial class TextUtil
{
    /// <summary>
    /// Position of the last occurrence of <paramref name="value"/> that starts at or before
    /// <paramref name="start"/>, case ignored, or -1.
    /// </summary>
    public static int FindBackward(string text, string value, int start)
    {
        if (text == null || string.IsNullOrEmpty(value) || start < 0 || text.Length == 0)
        {
            return -1;
        }
        int searchFrom = Math.Min(text.Length - 1, start + value.Length - 1);
        return text.LastIndexOf(value, searchFrom, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A link's text with its escapes undone: "%XX" runs are read as bytes of the given encoding
    /// (UTF-8 when none is given) and '+' as a space. A null text gives null.
    /// </summary>
    public static string UrlDecode(string text, Encoding encoding)
    {
        if (text == null)
        {
            return null;
        }
        encoding = encoding ?? Encoding.UTF8;
        var result = new StringBuilder(text.Length);
        var bytes = new List<byte>();
        for (int i = 0; i < text.Length; i++)
        {
            char current = text[i];
            if (current == '%' && i + 2 < text.Length && IsHexDigit(text[i + 1]) && IsHexDigit(text[i + 2]))
            {
                bytes.Add(byte.Parse(text.Substring(i + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
                i += 2;
                continue;
            }
            FlushBytes(bytes, encoding, result);
            result.Append(current == '+' ? ' ' : current);
        }
        FlushBytes(bytes, encoding, result);
        return result.ToString();
    }

    private static bool IsHexDigit(char c)
    {
        return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
    }

    private static void FlushBytes(List<byte> bytes, Encoding encoding, StringBuilder result)
    {
        if (bytes.Count == 0)
        {
            return;
        }
        result.Append(encoding.GetString(bytes.ToArray()));
        bytes.Clear();
    }
}
