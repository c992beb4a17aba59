/// <summary>
/// Removes every object replacement character from text; null input returns an empty string.
/// </summary>
public static class TextCleaner
{
    private const string ObjectReplacement = "￼";

    public static string StripObjectReplacement(string text)
    {
        return text?.Replace("￼", string.Empty) ?? string.Empty;
    }
}
