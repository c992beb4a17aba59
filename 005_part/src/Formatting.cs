/// <summary>
/// Builds and parses strings that hold a display text followed by hidden tagged payloads: an
/// original value in one tag pair and, optionally, a time zone id in another. Builders append the
/// tags, StripOriginalTag cuts back to the display text, and the extractors return a payload or
/// null. Alongside sit a clipboard copy that logs and swallows clipboard failures, and date/time
/// extensions that read their formats from the analysis settings on each call.
/// </summary>
public static class TaggedText
{
    public const string OriginalOpenTag = "<FennetorOriginal>";

    public const string OriginalCloseTag = "</FennetorOriginal>";

    public const string TimeZoneOpenTag = "<FennetorTimeZone>";

    public const string TimeZoneCloseTag = "</FennetorTimeZone>";

    /// <summary>
    /// The result is the display text, then the original wrapped in its tags, then the time zone in
    /// its tags only when one is given. For example, "1 May" with original "2024-05-01" and no zone
    /// gives "1 May&lt;FennetorOriginal&gt;2024-05-01&lt;/FennetorOriginal&gt;".
    /// </summary>
    public static string ComposeTaggedText(string inputString, string originalString, string timeZoneId)
    {
        // A null original concatenates as empty, so the original tag pair is always present.
        string result = ((inputString ?? string.Empty) + OriginalOpenTag) + originalString + OriginalCloseTag;
        // Only null omits the time zone tags; an empty id still adds an empty pair.
        if (timeZoneId != null)
        {
            result = result + TimeZoneOpenTag + timeZoneId + TimeZoneCloseTag;
        }

        return result;
    }

    /// <summary>
    /// Finds the first start tag, then the first end tag after it, and returns the text between
    /// them. For example, "a&lt;T&gt;b&lt;/T&gt;" with tags "&lt;T&gt;" and "&lt;/T&gt;" gives "b".
    /// It returns null if either tag is missing, and an empty string for an empty payload.
    /// </summary>
    private static string GetStringInfo(string inputString, string startText, string endText)
    {
#pragma warning disable CS8603
        int num = TextSearch.IndexOf(inputString, startText, 0);
        if (num < 0)
        {
            return null;
        }

        // Moving past the start tag keeps the end search and the substring from overlapping the
        // tag itself.
        num += startText.Length;
        int num2 = TextSearch.IndexOf(inputString, endText, num);
        if (num2 < 0)
        {
            return null;
        }

        return inputString.Substring(num, num2 - num);
#pragma warning restore CS8603
    }

    public static string ExtractText(object obj)
    {
        // Non-string values, null and empty strings all yield an empty string.
        if (!(obj is string text) || string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }

        return StripOriginalTag(text);
    }

    /// <summary>
    /// Cuts at the first original open tag; the time zone section follows it and is dropped too.
    /// Input with no tag is returned unchanged.
    /// </summary>
    public static string StripOriginalTag(string inputStr)
    {
        int num = TextSearch.IndexOf(inputStr, OriginalOpenTag, 0);
        if (num < 0)
        {
            return inputStr;
        }

        return inputStr.Substring(0, num);
    }

    public static string ExtractOriginalText(string str)
    {
        return GetStringInfo(str, OriginalOpenTag, OriginalCloseTag);
    }

    public static string ExtractTimeZone(string str)
    {
        return GetStringInfo(str, TimeZoneOpenTag, TimeZoneCloseTag);
    }
}

public static class ClipboardHelper
{
    public static void CopyToClipboard(string text)
    {
        try
        {
            // Only ExternalException is caught and traced; any other exception reaches the caller.
            System.Windows.Clipboard.SetText(text);
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
            ((Fennetor.Core.Logging.IBasicLogger)AppServices.PrimaryStore).Trace("Copy to clipboard failed", System.Array.Empty<object>());
        }
    }
}

public static class DateTimeExtensions
{
    public static string CombinedDateTimeFormat
    {
        get
        {
            Fennetor.Core.Analyzers.IAnalysisSettings analysisSettings = AppServices.AnalysisSettings;
            // Read on every call, so a settings change applies at once; date comes first, then a
            // space, then time.
            return analysisSettings.DateFormat + " " + analysisSettings.TimeFormat;
        }
    }

    public static string FormatDateTime(this System.DateTime date, string formatIfNotInited = "")
    {
        return EvidenceCenter.Base.Time.TimeFormatHelper.FormatDate(date, CombinedDateTimeFormat, formatIfNotInited, false);
    }

    public static string FormatNullableDateTime(this System.DateTime? date, string formatIfNotInited = "")
    {
        return EvidenceCenter.Base.Time.TimeFormatHelper.FormatDate(date, CombinedDateTimeFormat, formatIfNotInited, false);
    }

    public static string FormatDate(this System.DateTime date, bool useUtcKind = false)
    {
        return EvidenceCenter.Base.Time.TimeFormatHelper.FormatDateWithoutTime(date, AppServices.AnalysisSettings.DateFormat, useUtcKind);
    }

    public static string ToTimeString(this System.DateTime date)
    {
        return date.ToString(AppServices.AnalysisSettings.TimeFormat);
    }

    public static string FormatDateTimeDefault(this System.DateTime date)
    {
        // Unlike the other overloads, this passes the configured date format as the fallback
        // argument.
        return EvidenceCenter.Base.Time.TimeFormatHelper.FormatDate(date, CombinedDateTimeFormat, AppServices.AnalysisSettings.DateFormat, false);
    }

    public static string GetTimeZoneName(System.TimeZoneInfo timeZone)
    {
        if (timeZone == null)
        {
            // A null zone yields an empty string; otherwise the zone's DisplayName.
            return string.Empty;
        }

        return timeZone.DisplayName;
    }
}
