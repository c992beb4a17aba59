using System;
using System.Globalization;

/// <summary>
/// Text of a calculated column value, as ItemListColumnInfoBase shows it: the value's own string
/// form in the current culture, and an empty string for null.
/// </summary>
internal static class ColumnValueText
{
    internal static string Format(object value)
    {
        return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
    }
}
