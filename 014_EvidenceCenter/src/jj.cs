using System;
using System.Globalization;

/// <summary>
/// Text of a calculated column value, as ItemListColumnInfoBase shows it: the value's own string
/// form in the current culture, and an empty string for null.
/// </summary>
internal static class jj
{
    internal static string l(object value)
    {
        return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
    }
}
