using System.Globalization;

/// <summary>
/// Reads numbers written with the invariant culture (a dot for decimals), as SQLite text and
/// the app files the finders read hold them.
/// </summary>
internal static class DoubleParser
{
    public static bool TryParse(string text, out double value)
    {
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>True when the whole text is a number.</summary>
    public static bool IsNumber(string text)
    {
        double value;
        return TryParse(text, out value);
    }
}
