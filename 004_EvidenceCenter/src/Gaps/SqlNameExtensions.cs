using System.Text.RegularExpressions;

/// <summary>
/// Names of tables and columns as they go into SQL text.
/// </summary>
public static class SqlNameExtensions
{
	private static readonly Regex PlainName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$", RegexOptions.Compiled);

	/// <summary>
	/// A plain identifier stays as it is; any other name is put in double quotes, with embedded
	/// quotes doubled, e.g. my"table becomes "my""table".
	/// </summary>
	public static string QuoteIfNeeded(this string name)
	{
		if (string.IsNullOrEmpty(name) || PlainName.IsMatch(name))
			return name;

		return "\"" + name.Replace("\"", "\"\"") + "\"";
	}
}
