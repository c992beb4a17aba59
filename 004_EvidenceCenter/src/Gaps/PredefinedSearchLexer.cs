using System.Collections.Generic;
using System.Text.RegularExpressions;
using Antlr4.Runtime;

/// <summary>
/// Lexer of the predefined searches: cuts a text into candidate tokens (an SSN, a passport or SNILS
/// number, a phone, an INN, a path, a card number, a MAC or IP address, a postal code, an e-mail
/// address, a URL, or any other word). At each position the longest match wins and, at equal
/// length, the rule listed first; white space and other single characters between tokens are
/// skipped. The searches validate the candidates themselves (check digits and the like).
/// </summary>
internal sealed class PredefinedSearchLexer
{
    private static readonly string[] TokenNames =
    {
        "SSN", "RUSSIAN_PASSPORT", "RUSSIAN_SNILS", "PHONE_NUM", "RUSSIAN_INN", "FILEPATH", "CREDIT_CARD",
        "MAC_ADDRESS", "IP_ADDRESS", "POSTAL_CODE", "EMAIL_ADDRESS", "URL", "OTHER_WORD",
    };

    // One rule per token name above, in the same order; each is anchored at the current position.
    private static readonly Regex[] Rules =
    {
        Rule(@"\d{3}-\d{2}-\d{4}(?!\d)"),
        Rule(@"\d{2} ?\d{2} \d{6}(?!\d)"),
        Rule(@"\d{3}-\d{3}-\d{3}[ -]\d{2}(?!\d)"),
        Rule(@"\+?\d{1,3}[ -]?\(?\d{3}\)?[ -]?\d{3}[ -]?\d{2}[ -]?\d{2}(?!\d)"),
        Rule(@"(\d{12}|\d{10})(?!\d)"),
        Rule(@"([A-Za-z]:\\|\\\\)[^\s""<>|:*?]+"),
        Rule(@"\d{4}([ -]?\d{4}){3}(?!\d)"),
        Rule(@"[0-9A-Fa-f]{2}([:-][0-9A-Fa-f]{2}){5}(?![0-9A-Fa-f])"),
        Rule(@"(25[0-5]|2[0-4]\d|1?\d?\d)(\.(25[0-5]|2[0-4]\d|1?\d?\d)){3}(?!\d)"),
        Rule(@"\d{5,6}(-\d{4})?(?!\d)"),
        Rule(@"[\w.%+-]+@[\w-]+(\.[\w-]+)*\.[A-Za-z]{2,}"),
        Rule(@"((https?|ftp)://|www\.)[^\s""<>]+"),
        Rule(@"\w+"),
    };

    private string text = string.Empty;
    private int position;

    public PredefinedSearchLexer(ICharStream input)
    {
        if (input != null)
            SetText(input.GetText(new Antlr4.Runtime.Misc.Interval(0, input.Size - 1)));
    }

    private static Regex Rule(string pattern) => new Regex(@"\G(" + pattern + ")", RegexOptions.CultureInvariant | RegexOptions.Compiled);

    /// <summary>
    /// Token type of a token name: its place in the rule list, counted from 1; 0 for an unknown name.
    /// </summary>
    public static int GetTokenType(string tokenName)
    {
        for (int i = 0; i < TokenNames.Length; i++)
        {
            if (string.Equals(TokenNames[i], tokenName, System.StringComparison.OrdinalIgnoreCase))
                return i + 1;
        }
        return 0;
    }

    /// <summary>
    /// Sets the text to cut, starting from its beginning.
    /// </summary>
    public void SetText(string input)
    {
        text = input ?? string.Empty;
        position = 0;
    }

    /// <summary>
    /// The next token; at the end of the text a token of type EOF.
    /// </summary>
    public IToken NextToken()
    {
        while (position < text.Length)
        {
            int bestRule = -1;
            int bestLength = 0;
            for (int i = 0; i < Rules.Length; i++)
            {
                Match match = Rules[i].Match(text, position);
                if (match.Success && match.Length > bestLength)
                {
                    bestRule = i;
                    bestLength = match.Length;
                }
            }
            if (bestRule < 0)
            {
                position++;
                continue;
            }
            var token = new CommonToken(bestRule + 1, text.Substring(position, bestLength))
            {
                StartIndex = position,
                StopIndex = position + bestLength - 1,
            };
            position += bestLength;
            return token;
        }
        return new CommonToken(TokenConstants.Eof, string.Empty) { StartIndex = text.Length, StopIndex = text.Length - 1 };
    }

    /// <summary>
    /// Drops the current text, so the next use starts from an empty one.
    /// </summary>
    public void Reset()
    {
        SetText(string.Empty);
    }
}
