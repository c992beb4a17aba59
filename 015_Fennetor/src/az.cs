/// <summary>
/// Hidden-string decoder. The encoded table is not part of this source, so every accessor decodes
/// nothing and returns an empty string.
/// </summary>
internal static class az
{
    internal static string h() => string.Empty;
    internal static string i() => string.Empty;
    internal static string k() => string.Empty;
    internal static string lc() => string.Empty;
    internal static string lr() => string.Empty;
    internal static string ly() => string.Empty;
    internal static string n() => string.Empty;
    internal static string o() => string.Empty;
    internal static string q() => string.Empty;
    internal static string s() => string.Empty;
    internal static string u() => string.Empty;
    internal static string w() => string.Empty;
}
