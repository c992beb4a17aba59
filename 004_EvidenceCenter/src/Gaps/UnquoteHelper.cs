/// <summary>
/// Takes away the double quotes that a path copied from the shell comes wrapped in.
/// </summary>
public static class UnquoteHelper
{
    /// <summary>
    /// Removes one pair of surrounding double quotes; text without them is returned unchanged.
    /// </summary>
    public static string Unquote(this string text)
    {
        if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
        {
            return text.Substring(1, text.Length - 2);
        }
        return text;
    }
}
