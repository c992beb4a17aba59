using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Number and text conversions. Numbers
/// are written in the invariant culture, as stored values are; the name comparisons are
/// NameMatcher's rules.
/// </summary>
public static partial class TextUtil
{
    public static string ToInvariantString(short value) => NameMatcher.ToInvariantString(value);

    public static string ToInvariantString(long value) => value.ToString(CultureInfo.InvariantCulture);

    public static string ToInvariantString(int? value) => value.HasValue ? ToInvariantString(value.Value) : null;

    public static string ToInvariantString(double? value) => value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : null;

    public static string ToInvariantString(DateTime value) => value.ToString(CultureInfo.InvariantCulture);

    public static string ToText(int value) => ToInvariantString(value);

    public static string ToInvariantString(int value) => NameMatcher.ToInvariantString(value);

    /// <summary>Index of value in text from start, ignoring case (NameMatcher.IndexOf).</summary>
    public static int IndexOf(string text, string value, int start) => NameMatcher.IndexOf(text, value, start);

    /// <summary>Each of the given characters in text is replaced by the replacement.</summary>
    public static string ReplaceChars(string text, char[] characters, char replacement)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        char[] result = text.ToCharArray();
        for (int i = 0; i < result.Length; i++)
        {
            if (Array.IndexOf(characters, result[i]) >= 0)
                result[i] = replacement;
        }
        return new string(result);
    }

    /// <summary>The parts joined by the separator.</summary>
    public static string Join(string separator, string[] parts) => string.Join(separator, parts);

    /// <summary>The format filled with the arguments, in the invariant culture.</summary>
    public static string Format(string format, object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);

    /// <summary>
    /// The first of the values that has text; with skipBlank, values of white space only are
    /// passed over too. Null when none has.
    /// </summary>
    public static string FirstWithText(bool skipBlank, string[] values)
    {
        return values.FirstOrDefault(value => skipBlank ? !string.IsNullOrWhiteSpace(value) : !string.IsNullOrEmpty(value));
    }

    public static bool StartsWith(string text, string prefix) => NameMatcher.StartsWith(text, prefix);

    public static bool AreEqualIgnoringCase(string first, string second) => NameMatcher.AreEqual(first, second);

    public static bool EqualsIgnoreCase(string first, string second) => NameMatcher.AreEqual(first, second);

    public static bool IsSame(string first, string second) => NameMatcher.AreEqual(first, second);

    /// <summary>Whether the text equals any of the candidates, ignoring case.</summary>
    public static bool EqualsAny(string text, IEnumerable<string> candidates) => candidates.Any(candidate => NameMatcher.AreEqual(text, candidate));

    /// <summary>Whether the text ends with the suffix, ignoring case (NameMatcher.EndsWith).</summary>
    public static bool EndsWith(string text, string suffix) => NameMatcher.EndsWith(text, suffix);

    /// <summary>Whether the text contains the value, ignoring case (NameMatcher.Contains).</summary>
    public static bool Contains(string text, string value) => NameMatcher.Contains(text, value);

    /// <summary>Wildcard match of the name against the pattern (NameMatcher.MatchesWildcard).</summary>
    public static bool MatchesWildcard(string pattern, string name) => NameMatcher.MatchesWildcard(pattern, name);
}
