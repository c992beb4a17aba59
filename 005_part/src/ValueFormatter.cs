/*
 * Formats a byte count as scaled size text with a localized unit. Negative counts show the
 * not-available term, and counts FileSize2 cannot scale show the plain number.
 */
using System;
using EvidenceCenter.Ui.WPF.Localization;

public class ValueFormatter
{
    public static string Format(long value)
    {
        if (value < 0L)
        {
            return EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.NotAvailable;
        }
        Tuple<double, string> size = FileSize2.ScaleBytes(value);
        if (size == null)
        {
            return value.ToString();
        }
        string unit;
        // If the unit has no localized term, FileSize2's own unit string is kept.
        if (LocalizationHelper.TryGetLocalizedPropertiesTerm(size.Item2, out unit))
        {
            size = new Tuple<double, string>(size.Item1, unit);
        }
        return FileSize2.FormatScaled(size);
    }
}
