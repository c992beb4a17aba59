/*
 * Pulls the first capture group out of multiline regex matches, either from the first match
 * (optionally parsed as a long) or from every match as a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public class RegexHelpers
{
	private static bool HasFirstGroup(Match match)
	{
		if (!match.Success)
		{
			return false;
		}

		// Groups[0] is the whole match, so a pattern without a capture group never counts as
		// having one.
		return match.Groups.Count > 1;
	}

	public static string ExtractFirstGroup(string input, string pattern)
	{
		Match match = Regex.Match(input, pattern, RegexOptions.Multiline);

		if (!HasFirstGroup(match))
		{
			return null;
		}

		return match.Groups[1].Value;
	}

	public static bool TryParseFirstGroupLong(string input, string pattern, out long value)
	{
		value = 0L;
		string text = ExtractFirstGroup(input, pattern);

		// An empty capture fails just like no match.
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}

		return NumericHelpers.TryParseLong(text, out value);
	}

	public static IReadOnlyList<string> MatchAllGroups(string input, string pattern)
	{
		return Regex.Matches(input, pattern, RegexOptions.Multiline)
			.Cast<Match>()
			.Where(HasFirstGroup)
			.Select(m => m.Groups[1].Value)
			.ToList();
	}
}
