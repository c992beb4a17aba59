using System;

/// <summary>
/// Builds the links media records hand out from their stored text: no text, no link.
/// </summary>
public static class LocatorFactory
{
    public static Uri p(string text) => text == null ? null : new Uri(text, UriKind.RelativeOrAbsolute);

    public static Uri a(string title) => title == null ? null : new Uri(title, UriKind.RelativeOrAbsolute);

    /// <summary>
    /// True when the link's text matches the pattern ('*' any run of characters, '?' one), case
    /// ignored; no link matches nothing.
    /// </summary>
    public static bool l(Uri uri, string pattern) => uri != null && NameMatcher.b(pattern, uri.OriginalString);
}
