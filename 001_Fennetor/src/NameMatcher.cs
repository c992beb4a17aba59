using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// The name and text comparisons the analyzers make on file and folder names. Unless the call
/// names a comparison, case is ignored; a null text never matches.
/// </summary>
public static class NameMatcher
{
    private const StringComparison IgnoreCase = StringComparison.OrdinalIgnoreCase;

    private static bool AreEqualCore(string first, string second)
    {
        return first != null && second != null && string.Equals(first, second, IgnoreCase);
    }

    private static bool StartsWithCore(string text, string prefix)
    {
        return text != null && prefix != null && text.StartsWith(prefix, IgnoreCase);
    }

    private static bool EndsWithCore(string text, string suffix)
    {
        return text != null && suffix != null && text.EndsWith(suffix, IgnoreCase);
    }

    private static bool ContainsCore(string text, string value)
    {
        return text != null && value != null && text.IndexOf(value, IgnoreCase) >= 0;
    }

    /// <summary>
    /// Matches a name against a pattern where '*' stands for any run of characters and '?' for
    /// one character; a pattern without them must equal the name.
    /// </summary>
    private static bool WildcardMatch(string pattern, string name)
    {
        if (pattern == null || name == null)
        {
            return false;
        }
        if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
        {
            return AreEqualCore(pattern, name);
        }
        string expression = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        return Regex.IsMatch(name, expression, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    }

    // Whole-name equality.
    public static bool Matches(string first, string second) => AreEqualCore(first, second);

    public static bool IsMatch(string first, string second) => AreEqualCore(first, second);

    public static bool AreEqual(string first, string second) => AreEqualCore(first, second);

    public static bool EqualsIgnoreCase(this string first, string second) => AreEqualCore(first, second);

    public static bool EqualsNoCase(string first, string second) => AreEqualCore(first, second);

    public static bool FileNameEquals(string first, string second) => AreEqualCore(first, second);

    public static bool CaseInsEquality(string first, string second) => AreEqualCore(first, second);

    public static bool MatchesName(string first, string second) => AreEqualCore(first, second);

    public static bool Compare(string first, string second) => AreEqualCore(first, second);

    // Prefix tests.
    public static bool StartsWith(string text, string prefix) => StartsWithCore(text, prefix);

    public static bool HasPrefix(string text, string prefix) => StartsWithCore(text, prefix);

    public static bool CaseInsStartsWith(string text, string prefix) => StartsWithCore(text, prefix);

    public static bool ContainsPatternStartsWith(string text, string prefix) => StartsWithCore(text, prefix);

    // Suffix tests.
    public static bool EndsWith(string text, string suffix) => EndsWithCore(text, suffix);

    public static bool HasSuffix(string text, string suffix) => EndsWithCore(text, suffix);

    public static bool EndsWithIgnoreCase(string text, string suffix) => EndsWithCore(text, suffix);

    public static bool CaseInsEndsWith(string text, string suffix) => EndsWithCore(text, suffix);

    // Substring tests.
    public static bool Contains(string text, string value) => ContainsCore(text, value);

    public static bool IsPartialMatch(string text, string value) => ContainsCore(text, value);

    /// <summary>
    /// Position of <paramref name="value"/> in <paramref name="text"/> from
    /// <paramref name="start"/> on, or -1.
    /// </summary>
    public static int IndexOf(string text, string value, int start)
    {
        if (text == null || value == null || start < 0 || start > text.Length)
        {
            return -1;
        }
        return text.IndexOf(value, start, IgnoreCase);
    }

    /// <summary>
    /// True when the name matches one of the names or wildcard patterns.
    /// </summary>
    public static bool MatchesAny(IEnumerable<string> patterns, string name)
    {
        return patterns != null && patterns.Any(pattern => WildcardMatch(pattern, name));
    }

    public static bool MatchesWildcard(string pattern, string name) => WildcardMatch(pattern, name);

    /// <summary>
    /// The text without <paramref name="marker"/> at its start and at its end (a comment mark,
    /// an extension); unchanged where it does not stand there.
    /// </summary>
    public static string TrimMarker(string text, string marker, StringComparison comparison = IgnoreCase)
    {
        if (text == null || string.IsNullOrEmpty(marker))
        {
            return text;
        }
        if (text.StartsWith(marker, comparison))
        {
            text = text.Substring(marker.Length);
        }
        if (text.EndsWith(marker, comparison))
        {
            text = text.Substring(0, text.Length - marker.Length);
        }
        return text;
    }

    /// <summary>
    /// The text before the last <paramref name="marker"/>; unchanged when it holds none.
    /// </summary>
    public static string TextBeforeLast(string text, string marker, StringComparison comparison = IgnoreCase)
    {
        if (text == null || string.IsNullOrEmpty(marker))
        {
            return text;
        }
        int index = text.LastIndexOf(marker, comparison);
        return index >= 0 ? text.Substring(0, index) : text;
    }

    /// <summary>
    /// The text with every <paramref name="value"/> taken out.
    /// </summary>
    public static string Strip(string text, string value, StringComparison comparison)
    {
        if (text == null || string.IsNullOrEmpty(value))
        {
            return text;
        }
        int index;
        while ((index = text.IndexOf(value, comparison)) >= 0)
        {
            text = text.Remove(index, value.Length);
        }
        return text;
    }

    // Numbers as invariant text.
    public static string ToInvariantString(int value) => value.ToString(CultureInfo.InvariantCulture);

    public static string ToInvariantString(short value) => value.ToString(CultureInfo.InvariantCulture);

    public static string ToInvariantString(long value) => value.ToString(CultureInfo.InvariantCulture);
}
