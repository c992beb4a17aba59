/*
 * Builds a short excerpt around one search match, with the matched text and its position inside
 * that excerpt. The public constructor reads text marked with the highlight tags: it keeps at most
 * MaxBefore characters before the first opening tag, takes the tagged text as the fragment, then
 * strips every tag to form Text. The internal constructor reads plain text and a lexer token: it
 * takes a window of at most MaxLength characters starting up to MaxBefore characters before the
 * token, then trims leading whitespace.
 */
using Antlr4.Runtime;

/// <summary>
/// Generates highlights for strings
/// </summary>
public sealed class HighlightFragment
{
    /// <summary>
    /// Tag that opens a highlighted match
    /// </summary>
    public const string HighlightStart = "<<<em>>>";

    /// <summary>
    /// Tag that closes a highlighted match
    /// </summary>
    public const string HighlightEnd = "<<</em>>>";

    private const int MaxLength = 150;

    private const int MaxBefore = 20;

    private int indexOfMatch;

    private string middle;

    /// <summary>
    ///     Gets the position of the match in <see cref="Text"/>
    /// </summary>
    public int StartIndex
    {
        get
        {
            return this.indexOfMatch;
        }
        private set
        {
            this.indexOfMatch = value;
        }
    }

    /// <summary>
    ///     Gets the matched part of the text
    /// </summary>
    public string Fragment
    {
        get
        {
            return this.fragment;
        }
    }

    /// <summary>
    ///     Gets the text without highlight tags
    /// </summary>
    public string Text
    {
        get
        {
            return this.middle;
        }
        private set
        {
            this.middle = value;
        }
    }

    private readonly string fragment = string.Empty;

    /// <summary>
    /// Highlights text in <paramref name="enhancedSearchResult"/>
    /// </summary>
    /// <param name="enhancedSearchResult">text containing highlight tags</param>
    /// <param name="request"></param>
    public HighlightFragment(string enhancedSearchResult, string request)
    {
        this.StartIndex = enhancedSearchResult.IndexOf(HighlightFragment.HighlightStart);

        // For example, an opening tag at index 45 cuts the string from index 25, so the tag is
        // then found at index 20.
        if (this.StartIndex > HighlightFragment.MaxBefore)
        {
            enhancedSearchResult = enhancedSearchResult.Substring(this.StartIndex - HighlightFragment.MaxBefore);
            this.StartIndex = enhancedSearchResult.IndexOf(HighlightFragment.HighlightStart);
        }

        // With no opening tag, StartIndex stays -1, Text stays null and Fragment stays empty.
        if (this.StartIndex < 0)
        {
            return;
        }

        int start = this.StartIndex + HighlightFragment.HighlightStart.Length;
        int end = enhancedSearchResult.IndexOf(HighlightFragment.HighlightEnd, start);
        if (end == -1)
        {
            return;
        }

        this.fragment = enhancedSearchResult.Substring(start, end - start);
        // No tags come before the first opening tag, so after stripping, StartIndex is also where
        // the match begins in Text.
        this.Text = enhancedSearchResult.Replace(HighlightFragment.HighlightStart, "").Replace(HighlightFragment.HighlightEnd, "");
        if (request != null)
        {
            // If the request is found, it replaces the tagged text as the fragment and its
            // position replaces StartIndex.
            var search = TextUtil.FindBackward(this.Text, request, this.StartIndex);
            if (search >= 0)
            {
                this.fragment = request;
                this.StartIndex = search;
            }
        }
    }

    internal HighlightFragment(string matchedText, IToken token)
    {
        var start = GetMatchStart(token);
        var length = GetMatchLength(matchedText, start);
        if (start + length > matchedText.Length)
        {
            return;
        }

        // This is the token's position inside the window: a token at 50 gives a window from 30, so
        // StartIndex is 20.
        this.StartIndex = token.StartIndex - start;
        this.Text = matchedText.Substring(start, length);
        this.fragment = token.Text;
        this.CutWhitespaces();
    }

    private static int GetMatchStart(IToken token)
    {
        var start = token.StartIndex - MaxBefore;
        return start < 0 ? 0 : start;
    }

    private static int GetMatchLength(string matchedText, int start)
    {
        var length = matchedText.Length - start;
        return length < MaxLength ? length : MaxLength;
    }

    private void CutWhitespaces()
    {
        var trimmed = this.Text.TrimStart();
        var offset = this.Text.Length - trimmed.Length;

        this.Text = trimmed;
        // Shifting by the removed length keeps StartIndex on the token: three leading spaces turn
        // 20 into 17.
        this.StartIndex = this.StartIndex - offset;
    }
}
