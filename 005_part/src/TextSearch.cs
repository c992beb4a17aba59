using System;

/// <summary>
/// Ordinal text search used for the markup tags; a null text has no match.
/// </summary>
public static class TextSearch
{
    public static int IndexOf(string text, string value, int startIndex)
    {
        if (text == null || value == null || startIndex > text.Length)
            return -1;
        return text.IndexOf(value, startIndex, StringComparison.Ordinal);
    }
}
