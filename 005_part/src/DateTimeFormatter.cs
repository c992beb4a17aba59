using System;
using EvidenceCenter.Base.Time;

/// <summary>
/// Date and time text in the configured formats.
/// </summary>
public static class DateTimeFormatter
{
    public static string Format(DateTime date, string formatIfNotInited) => date.FormatDateTime(formatIfNotInited);

    /// <summary>The date that stands for "not set".</summary>
    public static DateTime GetDefaultDateTime() => TimeFormatHelper.DefaultDateTime;
}
