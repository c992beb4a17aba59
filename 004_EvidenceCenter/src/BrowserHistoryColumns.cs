/// <summary>
/// String keys naming browser-history columns; each value spells its own identifier, so code can
/// refer to a column without repeating the literal.
/// </summary>
public static class BrowserHistoryColumns
{
	public const string UrlCategory = "UrlCategory";
	public const string SearchEngineType = "SearchEngineType";
	public const string ArtifactTypeId = "ArtifactTypeId";
	public const string MimeType = "MimeType";
	public const string BrowserType = "BrowserType";
	public const string UrlScheme = "UrlScheme";
	public const string Rank = "Rank";
	public const string AccessCount = "AccessCount";
}
