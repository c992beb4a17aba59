/*
 * Static helpers for strings and StringBuilders: removing chosen or control characters, splitting
 * on a separator while honouring double-quoted spans, matching a string against lists of values or
 * suffixes, collapsing runs of spaces, and trimming builders in place from either end. The four
 * trim extensions share two private scanners that take a character predicate, so whitespace and
 * explicit character sets follow the same path. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public static class StringHelpers
{
    public static string RemoveChars(string text, char[] chars, bool removeControlChars)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        // This first pass only checks whether anything would be removed, so input with nothing to
        // remove is returned as the same instance without allocating.
        bool found = false;
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            if (removeControlChars && ch <= 31)
            {
                found = true;
                break;
            }
            if (chars != null && chars.Contains(ch))
            {
                found = true;
                break;
            }
        }

        if (!found)
        {
            return text;
        }

        // The result can only shrink, so a buffer of the input length is enough, and count marks
        // how much of it was filled.
        char[] buffer = new char[text.Length];
        int count = 0;
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            if (removeControlChars && ch <= 31)
            {
                continue;
            }
            if (chars != null && chars.Contains(ch))
            {
                continue;
            }
            buffer[count] = text[i];
            count++;
        }
        return new string(buffer, 0, count);
    }

    public static string[] SplitOn(this string text, char separator)
    {
        if (string.IsNullOrEmpty(text))
        {
            return new string[0];
        }
        // A quote separator would clash with the quote toggling below, so it is rejected up front.
        if (separator == '"')
        {
            throw new ArgumentException(ProfileHolder.DecodeString("org/олЕППППолПП/олПолПолПП", 19), ProfileHolder.DecodeString(string.Empty, 19));
        }

        List<string> parts = new List<string>();
        bool inQuotes = false;
        StringBuilder current = new StringBuilder();
        string source = text;
        for (int i = 0; i < source.Length; i++)
        {
            char ch = source[i];
            // Quote characters are dropped and flip the in-quotes state, and separators inside
            // quotes are kept as text; for example a,"b,c",d split on ',' gives a, then b,c, then
            // d.
            if (ch == '"')
            {
                inQuotes = !inQuotes;
            }
            else if (ch != separator)
            {
                current.Append(ch);
            }
            else if (inQuotes)
            {
                current.Append(ch);
            }
            else
            {
                parts.Add(current.ToString());
                current.Clear();
            }
        }
        // The last field is always added, so a trailing separator yields an empty final element
        // and text without separators yields one element.
        parts.Add(current.ToString());
        return parts.ToArray();
    }

    public static bool EqualsAny(string text, params string[] values)
    {
        // string.Equals(string) compares ordinally and is case-sensitive.
        return values.Any(value => value.Equals(text));
    }

    public static string StripPattern(string text)
    {
        // Only runs of the space character collapse to one space; tabs and other whitespace stay
        // as they are.
        string pattern = @" +";
        return Regex.Replace(text, pattern, @" ");
    }

    public static bool EndsWithAny(string text, string[] suffixes)
    {
        return suffixes.Any(suffix => text.EndsWith(suffix, StringComparison.InvariantCultureIgnoreCase));
    }

    private static StringBuilder TrimEndWhere(StringBuilder builder, Func<char, bool> predicate)
    {
        if (builder == null || builder.Length == 0)
        {
            return builder;
        }

        // Walks back past matching characters, then cuts Length once; for example "ab  " stops at
        // index 1 and Length becomes 2.
        int index = builder.Length - 1;
        while (index >= 0 && predicate(builder[index]))
        {
            index--;
        }

        if (index < builder.Length - 1)
        {
            builder.Length = index + 1;
        }
        return builder;
    }

    public static StringBuilder TrimEndWhitespace(this StringBuilder builder)
    {
        return TrimEndWhere(builder, char.IsWhiteSpace);
    }

    public static StringBuilder TrimEndChars(this StringBuilder builder, char[] chars)
    {
        return TrimEndWhere(builder, ch => chars.Contains(ch));
    }

    private static StringBuilder TrimStartWhere(StringBuilder builder, Func<char, bool> predicate)
    {
        if (builder == null || builder.Length == 0)
        {
            return builder;
        }

        // Counts the leading matches and removes them in one call; if every character matches, the
        // builder ends up empty.
        int index = 0;
        while (index < builder.Length && predicate(builder[index]))
        {
            index++;
        }

        if (index > 0)
        {
            builder.Remove(0, index);
        }
        return builder;
    }

    public static StringBuilder TrimStartWhitespace(this StringBuilder builder)
    {
        return TrimStartWhere(builder, char.IsWhiteSpace);
    }

    public static StringBuilder TrimStartChars(this StringBuilder builder, char[] chars)
    {
        return TrimStartWhere(builder, ch => chars.Contains(ch));
    }
}
