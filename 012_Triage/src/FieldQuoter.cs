/// <summary>
/// Puts a text field of a text report between quotes.
/// </summary>
internal static class FieldQuoter
{
	private const string DefaultQuote = "\"";

	/// <summary>
	/// <paramref name="value"/> between <paramref name="quote"/> marks (a double quote when null),
	/// each mark inside it doubled. Without <paramref name="always"/> only a value holding a mark,
	/// a comma or a line break is quoted. Null is taken as empty text.
	/// </summary>
	public static string Quote(string value, string quote, bool always)
	{
		quote = quote ?? DefaultQuote;
		value = value ?? string.Empty;
		if (!always && value.IndexOf(quote, System.StringComparison.Ordinal) < 0 && value.IndexOfAny(new[] { ',', '\r', '\n' }) < 0)
		{
			return value;
		}
		return quote + value.Replace(quote, quote + quote) + quote;
	}
}
