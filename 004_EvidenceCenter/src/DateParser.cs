using EvidenceCenter.Base.Time;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public static class DateParser
{
    private const char DotChar = '.';
    private const char ColonChar = ':';
    private const string DateOnlyFormat = "yyyy-MM-dd";
    private const long UnixEpochMicroseconds = 11644473600000000L;
    private const long MicrosecondsPerSecond = 1000000L;
    private const int SecondsPerDay = 86400;

    private static readonly Regex DatePattern;

    static DateParser()
    {
        DatePattern = new Regex(ProfileHolder.DecodeString("\u61b8\ub827\ud329\uf576\u9d35\ud9f3\ucb6b\ucf4c\ubb5e\ud905\ue90d\uf2d1", 19), RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
    }

    #region Unixtime

    /// <summary>
    /// Converts unix timestamp in nanoseconds to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromNanosecondsUtc(double nanoseconds, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.ToDateTimeUtcFromNs(nanoseconds, throwWhenInvalid);
    }

    /// <summary>
    /// Converts unix timestamp in nanoseconds to .NET DateTime (in Local)
    /// </summary>
    public static DateTime FromNanosecondsLocal(double nanoseconds, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.ToDateTimeLocalFromNs(nanoseconds, throwWhenInvalid);
    }

    /// <summary>
    /// Divides the value by 10^9 and converts it via <see cref="FromNanosecondsUtc"/>
    /// </summary>
    public static DateTime FromNanoseconds(double nanoseconds)
    {
        return FromNanosecondsUtc(nanoseconds / 1e9, false);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in Local)
    /// </summary>
    public static DateTime FromInt32Local(int unixTimeStamp)
    {
        return TimeFormatHelper.ToDateTimeLocal(unixTimeStamp);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in Local)
    /// </summary>
    public static DateTime FromInt64Local(long unixTimeStamp, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.ToDateTimeLocal(unixTimeStamp, throwWhenInvalid);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in Local)
    /// </summary>
    public static DateTime FromUInt64Local(ulong unixTimeStamp)
    {
        return TimeFormatHelper.ToDateTimeLocal(unixTimeStamp);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromInt32Utc(int unixTimeStamp)
    {
        return TimeFormatHelper.ToDateTimeUtc(unixTimeStamp);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromUInt32Utc(uint unixTimeStamp)
    {
        return TimeFormatHelper.ToDateTimeUtc(unixTimeStamp);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromInt64Utc(long unixTimeStamp, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.ToDateTimeUtc(unixTimeStamp, throwWhenInvalid);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromUInt64Utc(ulong unixTimeStamp)
    {
        return TimeFormatHelper.ToDateTimeUtc(unixTimeStamp);
    }

    /// <summary>
    /// Converts unix timestamp in seconds to .NET DateTime (in UTC). If attempt failed returns null
    /// </summary>
    public static DateTime? FromNullableSecondsUtc(double? unixTimeStamp)
    {
        return TimeFormatHelper.ToDateTimeUtc(unixTimeStamp);
    }

    #endregion

    #region Time in string

    private static DateTime ParseLongText(string text, bool utc)
    {
        if (string.IsNullOrEmpty(text))
        {
            return DefaultValue();
        }
        long value;
        long.TryParse(text, out value);
        DateTime result;
        if (utc ? TryFromUtcLong(value, out result) : TryFromLocalLong(value, out result))
        {
            return ClampToSqlDateTime(result);
        }
        return DefaultValue();
    }

    /// <summary>
    /// Parses a string holding a numeric timestamp, returns DateTime (Local Time)
    /// </summary>
    public static DateTime ParseLocal(string text)
    {
        return ParseLongText(text, false);
    }

    /// <summary>
    /// Parses a string holding a numeric timestamp, returns DateTime (UTC)
    /// </summary>
    public static DateTime ParseUtc(string text)
    {
        return ParseLongText(text, true);
    }

    private static DateTime ParseSecondsText(string text, bool utc)
    {
        if (string.IsNullOrEmpty(text))
        {
            return DefaultValue();
        }
        long seconds;
        if (!long.TryParse(text, out seconds))
        {
            return DefaultValue();
        }
        DateTime result;
        bool parsed = utc ? TryFromUtcLong(seconds * 1000L, out result) : TryFromLocalLong(seconds * 1000L, out result);
        if (parsed)
        {
            return ClampToSqlDateTime(result);
        }
        return DefaultValue();
    }

    /// <summary>
    /// Parses a string holding unix seconds, returns DateTime (UTC)
    /// </summary>
    public static DateTime ParseUnixOrDateUtc(string text)
    {
        return ParseSecondsText(text, true);
    }

    /// <summary>
    /// Parses a string holding unix seconds, returns DateTime (Local Time)
    /// </summary>
    public static DateTime ParseUnixOrDate(string text)
    {
        return ParseSecondsText(text, false);
    }

    private static DateTime FromUnixSeconds(long seconds, bool utc)
    {
        DateTime result;
        if (utc)
        {
            if (!TryFromUtcLong(seconds * 1000L, out result))
            {
                return DefaultValue();
            }
            return ClampToSqlDateTime(result);
        }
        if (!TryFromLocalLong(seconds * 1000L, out result))
        {
            return DefaultValue();
        }
        return ClampToSqlDateTime(result);
    }

    /// <summary>
    /// Converts unix seconds to DateTime (UTC)
    /// </summary>
    public static DateTime FromUnixSecondsUtc(long seconds)
    {
        return FromUnixSeconds(seconds, true);
    }

    private static DateTime ParseTicksText(string text, bool utc)
    {
        if (string.IsNullOrEmpty(text))
        {
            return DefaultValue();
        }
        long ticks;
        if (!long.TryParse(text, out ticks))
        {
            return DefaultValue();
        }
        return ClampToSqlDateTime(new DateTime(ticks, utc ? DateTimeKind.Utc : DateTimeKind.Unspecified));
    }

    /// <summary>
    /// Parses a string holding .NET ticks, returns DateTime of unspecified kind
    /// </summary>
    public static DateTime ParseTimestamp(string text)
    {
        return ParseTicksText(text, false);
    }

    /// <summary>
    /// Parses a string holding .NET ticks, returns DateTime (UTC)
    /// </summary>
    public static DateTime ParseTimestampStrict(string text)
    {
        return ParseTicksText(text, true);
    }

    private static DateTime ParseInvariantText(string text, bool utc)
    {
        DateTimeStyles styles = utc
            ? DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal
            : DateTimeStyles.AssumeLocal;
        DateTime result;
        if (DateTime.TryParse(text, CultureInfo.InvariantCulture, styles, out result))
        {
            return ClampToSqlDateTime(result);
        }
        return DefaultValue();
    }

    /// <summary>
    /// Parses a date string with the invariant culture, returns DateTime (UTC)
    /// </summary>
    public static DateTime ParseCultureUtc(string text)
    {
        return ParseInvariantText(text, true);
    }

    /// <summary>
    /// Parses a date string with the invariant culture, returns DateTime (Local Time)
    /// </summary>
    public static DateTime ParseCulture(string text)
    {
        return ParseInvariantText(text, false);
    }

    /// <summary>
    /// Tries to parse a date string with the current, the invariant and then every specific culture (adjusted to UTC)
    /// </summary>
    public static bool TryParseAnyCulture(string text, out DateTime result)
    {
        if (string.IsNullOrEmpty(text))
        {
            result = DefaultValue();
            return false;
        }
        if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out result))
        {
            return true;
        }
        if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out result))
        {
            return true;
        }
        foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
        {
            if (DateTime.TryParse(text, culture.DateTimeFormat, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite, out result))
            {
                return true;
            }
        }
        result = DefaultValue();
        return false;
    }

    /// <summary>
    /// Tries to convert string-formatted date to DateTime object
    /// </summary>
    /// <param name="text">string-formatted date to convert</param>
    /// <param name="result">result of conversion (out)</param>
    public static bool TryParseInvariant(string text, out DateTime result)
    {
        if (DateTime.TryParse(text, out result))
        {
            return true;
        }
        if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
        {
            return true;
        }
        foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
        {
            if (DateTime.TryParse(text, culture.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return true;
            }
        }
        result = DefaultValue();
        return false;
    }

    private static bool TryParseEncodedBytes(byte[] data, out DateTime result)
    {
        Encoding encoding = Encoding.GetEncoding(1251);
        byte[] converted = Encoding.Convert(Encoding.UTF8, encoding, data);
        return TryParseInvariant(encoding.GetString(converted), out result);
    }

    /// <summary>
    /// Tries to parse a date string as is, after re-encoding and finally via the date pattern
    /// </summary>
    public static bool TryParseFlexible(string text, out DateTime result)
    {
        if (TryParseInvariant(text, out result))
        {
            return true;
        }
        if (TryParseEncodedBytes(Encoding.GetEncoding(1251).GetBytes(text), out result))
        {
            return true;
        }
        if (TryParseEncodedBytes(Encoding.UTF8.GetBytes(text), out result))
        {
            return true;
        }
        Match match = DatePattern.Match(text);
        if (!match.Success)
        {
            result = DefaultValue();
            return false;
        }
        return TryParseInvariant(string.Format(ProfileHolder.DecodeString("", 13), new object[]
        {
            match.Result(ProfileHolder.DecodeString("", 13)),
            match.Result(ProfileHolder.DecodeString("", 13)),
            match.Result(ProfileHolder.DecodeString("", 13)),
            match.Result(ProfileHolder.DecodeString("", 13)),
            match.Result(ProfileHolder.DecodeString("", 13))
        }), out result);
    }

    #endregion

    #region Hex

    /// <summary>
    /// Parses .NET ticks from string in HEX row
    /// </summary>
    /// <param name="text">String to parse</param>
    public static DateTime ParseHexTicks(string text)
    {
        return new DateTime(long.Parse(text, NumberStyles.AllowHexSpecifier));
    }

    private static bool TryParseHexInt64(string text, out long value)
    {
        return long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// Tries to parse Windows ticks from string in HEX row
    /// </summary>
    /// <param name="text">String to parse</param>
    /// <param name="result">Result of the parsing</param>
    public static bool TryParseHexUnixTime(string text, out DateTime result)
    {
        result = DefaultValue();
        long value;
        if (TryParseHexInt64(text, out value))
        {
            return TryParseWindowsTicks(value, out result);
        }
        return false;
    }

    /// <summary>
    /// Tries to parse a split time value from string in HEX row
    /// </summary>
    /// <param name="text">String to parse</param>
    /// <param name="result">Result of the parsing</param>
    public static bool TryParseEpochTicks(string text, out DateTime result)
    {
        result = DefaultValue();
        long value;
        if (TryParseHexInt64(text, out value))
        {
            return TryParseLongHalves(value, out result);
        }
        return false;
    }

    private static byte[] HexToBytes(string hex)
    {
        return Enumerable.Range(0, hex.Length)
            .Where(index => index % 2 == 0)
            .Select(index => Convert.ToByte(hex.Substring(index, 2), 16))
            .ToArray();
    }

    /// <summary>
    /// Tries to parse a FILETIME (UTC) written as 8 bytes in HEX row
    /// </summary>
    /// <param name="text">String to parse</param>
    /// <param name="result">Result of the parsing</param>
    public static bool TryParseHexFileTime(string text, out DateTime result)
    {
        result = DefaultValue();
        byte[] data = HexToBytes(text);
        if (data.Length == 8)
        {
            result = DateTime.FromFileTimeUtc(BitConverter.ToInt64(data, 0));
            return true;
        }
        return false;
    }

    #endregion

    #region FILE_TIME

    /// <summary>
    /// Converts 8 little-endian bytes holding a FILETIME to DateTime
    /// </summary>
    /// <param name="data">Array to parse</param>
    /// <param name="startIndex">Starting position in the array</param>
    /// <param name="utc">True for UTC, False for Local</param>
    public static DateTime FromByteArray(byte[] data, int startIndex = 0, bool utc = false)
    {
        if (data == null)
        {
            return DefaultValue();
        }
        if (startIndex < 0)
        {
            return DefaultValue();
        }
        if (startIndex + 8 > data.Length)
        {
            return DefaultValue();
        }
        return FromFileTimeValue(EndianBitConverter.ForLittleEndian().ToInt64(data, (long)startIndex), utc);
    }

    /// <summary>
    /// Converts FILETIME to DateTime
    /// </summary>
    /// <param name="fileTime">Time to convert</param>
    /// <param name="utc">True if long format is UTC, False if Local</param>
    public static DateTime FromFileTimeValue(long fileTime, bool utc = false)
    {
        try
        {
            if (fileTime >= 0L && fileTime <= 2650467743999999999L)
            {
                return utc ? DateTime.FromFileTimeUtc(fileTime) : DateTime.FromFileTime(fileTime);
            }
        }
        catch
        {
        }
        return DefaultValue();
    }

    /// <summary>
    /// Tries to convert 8 little-endian bytes holding Windows ticks to DateTime
    /// </summary>
    public static bool TryParseBytesAsTime(byte[] data, out DateTime result)
    {
        return TryParseWindowsTicks(EndianConverter.ReadInt64LittleEndian(data, 0), out result);
    }

    /// <summary>
    /// Converts a 16-byte SYSTEMTIME structure to DateTime (in Local)
    /// </summary>
    public static DateTime FromSixteenBytes(byte[] data)
    {
        if (data.Length != 16)
        {
            throw new ArgumentException(ProfileHolder.DecodeString("", 7));
        }
        int[] words = EndianConverter.SplitInt16Words(data);
        return new DateTime(words[0], words[1], words[3], words[4], words[5], words[6], words[7], DateTimeKind.Local);
    }

    /// <summary>
    /// Parses string with date and string with time (analogs of Windows API Reg keys)
    /// </summary>
    /// <param name="dateText">string with date</param>
    /// <param name="timeText">string with time</param>
    public static DateTime ParseDateAndTime(string dateText, string timeText)
    {
        DateTime time;
        DateTime date;
        DateTime result;
        DateTime.TryParse(timeText.Replace(DotChar, ColonChar), out time);
        DateTime.TryParse(dateText, out date);
        result = date.Date;
        return ClampToSqlDateTime(result.Add(time.TimeOfDay));
    }

    /// <summary>
    /// Converts Windows ticks to DateTime (in UTC)
    /// </summary>
    public static DateTime FromWindowsTicks(long ticks)
    {
        var fileTimeOrigin = new DateTime(1601, 1, 1, 0, 0, 0);
        var unixOrigin = new DateTime(1970, 1, 1, 0, 0, 0);
        TimeSpan offset = fileTimeOrigin - unixOrigin;
        long maxMilliseconds = Convert.ToInt64((DateTime.MaxValue - fileTimeOrigin).TotalMilliseconds);
        long milliseconds = ticks / 10000L;
        if (milliseconds + offset.TotalMilliseconds < maxMilliseconds)
        {
            DateTime result;
            if (TryFromUtcLong((long)(milliseconds + offset.TotalMilliseconds), out result))
                return result;
        }
        return DefaultValue();
    }

    /// <summary>
    /// Splits Windows ticks into halves and converts them to DateTime (in Local)
    /// </summary>
    public static bool TryParseWindowsTicks(long ticks, out DateTime result)
    {
        return TryParseSplitTicks(ticks & 4294967295L, ticks >> 32, out result);
    }

    /// <summary>
    /// Converts low and high parts of a FILETIME to DateTime (in Local)
    /// </summary>
    public static bool TryParseSplitTicks(long low, long high, out DateTime result)
    {
        return TryFromLocalLong(new FileTime(low, high).TotalMilliseconds(), out result);
    }

    /// <summary>
    /// Splits a value into halves and converts them to DateTime (in UTC)
    /// </summary>
    public static bool TryParseLongHalves(long value, out DateTime result)
    {
        return TryParseSplitHalves(value & 4294967295L, value >> 32, out result);
    }

    /// <summary>
    /// Splits an unsigned value into halves and converts them to DateTime (in UTC)
    /// </summary>
    public static bool TryParseUInt64(ulong value, out DateTime result)
    {
        return TryParseSplitHalves((long)value & 4294967295L, (long)(value >> 32), out result);
    }

    /// <summary>
    /// Converts low and high parts of a FILETIME to DateTime (in UTC)
    /// </summary>
    public static bool TryParseSplitHalves(long low, long high, out DateTime result)
    {
        return TryFromUtcLong(new FileTime(low, high).TotalMilliseconds(), out result);
    }

    /// <summary>
    /// Converts a long time value to DateTime (in Local)
    /// </summary>
    public static bool TryFromLocalLong(long value, out DateTime result)
    {
        return TimeFormatHelper.ToDateTimeLocalLong(value, out result);
    }

    /// <summary>
    /// Converts a long time value to DateTime (in UTC)
    /// </summary>
    public static bool TryFromUtcLong(long value, out DateTime result)
    {
        return TimeFormatHelper.ToDateTimeUtcLong(value, out result);
    }

    #endregion

    #region NetTypes

    /// <summary>
    /// Converts an OLE Automation date to .NET DateTime
    /// </summary>
    public static DateTime FromOleAutomationDate(double value)
    {
        DateTime result;
        try
        {
            if (value >= 2958466.0)
            {
                result = DefaultValue();
            }
            else
            {
                result = DateTime.FromOADate(value);
            }
        }
        catch (ArgumentException)
        {
            result = DefaultValue();
        }
        return result;
    }

    /// <summary>
    /// Converts a Julian date to .NET DateTime
    /// </summary>
    public static DateTime FromJulianDate(double value)
    {
        return FromOleAutomationDate(value - 2415018.5);
    }

    /// <summary>
    /// Converts unix timestamp to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromInt32Default(int unixTimeStamp)
    {
        return FromInt32Utc(unixTimeStamp);
    }

    #endregion

    #region Formatting

    /// <summary>
    /// Gets the date format used by <see cref="TryParseExactPattern"/>
    /// </summary>
    public static string ExpectedFormat()
    {
        return ProfileHolder.DecodeString("", 8);
    }

    /// <summary>
    /// Formats DateTime-typed value to string
    /// </summary>
    public static string FormatNullableDate(DateTime? date, string format = null, string padString = "", bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.FormatDate(date, format, padString, throwWhenInvalid);
    }

    /// <summary>
    /// Formats DateTime-typed value to string
    /// </summary>
    public static string FormatDate(DateTime date, string format = null, string padString = "", bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.FormatDate(date, format, padString, throwWhenInvalid);
    }

    /// <summary>
    /// Formats DateTime-typed value to string, taking an unknown time into account
    /// </summary>
    public static string FormatUnknowingTime(DateTime date)
    {
        return TimeFormatHelper.FormatDateUnknowingTime(date);
    }

    /// <summary>
    /// Formats DateTime-typed value to string.
    /// <param name="unknownTimeFormat">Format for cutting date if time is unknown: e.g. 'd', 'M', 'yyyy', etc.</param>
    /// <param name="unknownTimeStub">Default stub for date</param>
    /// </summary>
    public static string FormatUnknowingTimeWithPattern(DateTime date, string unknownTimeFormat, string unknownTimeStub)
    {
        return TimeFormatHelper.FormatDateUnknowingTime(date, unknownTimeFormat, unknownTimeStub);
    }

    /// <summary>
    /// Formats DateTime-typed value to string. Doesn't show time
    /// </summary>
    /// <param name="date">Date to convert</param>
    public static string FormatDateNoTime(DateTime? date, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.FormatDateWithoutTime(date, throwWhenInvalid);
    }

    /// <summary>
    /// Formats DateTime-typed value to string. Doesn't show time
    /// </summary>
    /// <param name="date">Date to convert</param>
    public static string FormatDateOnly(DateTime date, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.FormatDateWithoutTime(date, throwWhenInvalid);
    }

    /// <summary>
    /// Formats DateTime-typed value to string. Doesn't show time
    /// </summary>
    /// <param name="date">Date to convert</param>
    /// <param name="customFormat">Format like "yyyy-MM-dd" or null (default)</param>
    public static string FormatDateOnlyWith(DateTime date, string customFormat, bool throwWhenInvalid = false)
    {
        return TimeFormatHelper.FormatDateWithoutTime(date, customFormat, throwWhenInvalid);
    }

    /// <summary>
    /// Formats TimeSpan to string. Shows only Time
    /// </summary>
    /// <param name="span">Time to convert</param>
    /// <param name="customFormat">Custom format or null (default)</param>
    public static string FormatTimeSpan(TimeSpan span, string customFormat = null)
    {
        return TimeFormatHelper.FormatTime(span, customFormat);
    }

    #endregion

    #region Exact parsing

    /// <summary>
    /// Tries to parse date in the format given by <see cref="ExpectedFormat"/>
    /// </summary>
    /// <param name="text">String to parse</param>
    /// <param name="result">Result of parsing</param>
    public static bool TryParseExactPattern(string text, out DateTime result)
    {
        return DateTime.TryParseExact(text, ExpectedFormat(), CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
    }

    /// <summary>
    /// Tries to parse date in specific format
    /// </summary>
    /// <param name="text">String to parse</param>
    /// <param name="format">Format to use</param>
    /// <param name="result">Result of parsing</param>
    public static bool TryParseExactCustom(string text, string format, out DateTime result)
    {
        return DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
    }

    /// <summary>
    /// Tries to parse date in a predefined format
    /// </summary>
    public static bool TryParseWithFormatKey(string text, out DateTime result)
    {
        return TryParseExactCustom(text, ProfileHolder.DecodeString("", 14), out result);
    }

    /// <summary>
    /// Parses date in a predefined format, returns the default value on failure
    /// </summary>
    /// <param name="text">String to parse</param>
    public static DateTime ParseOrThrow(string text)
    {
        DateTime result;
        if (TryParseWithFormatKey(text, out result))
        {
            return result;
        }
        return DefaultValue();
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Formats date via the data reader helpers
    /// </summary>
    public static string FormatWithHelper(DateTime date)
    {
        return DataReaderExtensions2.FormatDateTime(date);
    }

    /// <summary>
    /// Tries to parse date via the data reader helpers
    /// </summary>
    public static bool TryParseViaHelper(string text, out DateTime result)
    {
        return DataReaderExtensions2.TryParseDateTime(text, out result);
    }

    /// <summary>
    /// Keeps the date within the range supported by the data reader helpers
    /// </summary>
    public static DateTime ClampToSqlDateTime(DateTime? date)
    {
        return DataReaderExtensions2.ClampToSqlDateTime(date);
    }

    /// <summary>
    /// Returns the start of the day of the date
    /// </summary>
    public static DateTime ToDayStart(this DateTime date)
    {
        return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
    }

    /// <summary>
    /// Returns the start of the next day
    /// </summary>
    public static DateTime ToNextDay(this DateTime date)
    {
        return ToDayStart(date.AddDays(1d));
    }

    /// <summary>
    /// Builds a date from year, month, day and an optional time string
    /// </summary>
    public static DateTime ParseDateParts(string year, string month, string day, string time)
    {
        if (string.IsNullOrEmpty(year) || string.IsNullOrEmpty(month) || string.IsNullOrEmpty(day))
        {
            return DefaultValue();
        }
        int yearValue;
        int monthValue;
        int dayValue;
        if (!int.TryParse(year, out yearValue) || !int.TryParse(month, out monthValue) || !int.TryParse(day, out dayValue))
        {
            return DefaultValue();
        }
        DateTime result = new DateTime(yearValue, monthValue, dayValue, 0, 0, 0, DateTimeKind.Unspecified);
        if (string.IsNullOrEmpty(time))
        {
            return result;
        }
        TimeSpan span;
        if (TimeSpan.TryParse(time, out span))
        {
            result = result.Add(span);
        }
        return ClampToSqlDateTime(result);
    }

    /// <summary>
    /// Default (invalid) date value
    /// </summary>
    public static DateTime DefaultValue()
    {
        return TimeFormatHelper.DefaultDateTime;
    }

    /// <summary>
    /// Reference date 2000-01-01
    /// </summary>
    public static DateTime ReferenceDate()
    {
        return new DateTime(2000, 1, 1);
    }

    /// <summary>
    /// Default date-time text of the data reader helpers
    /// </summary>
    public static string HelperVersion()
    {
        return DataReaderExtensions2.DefaultDateTimeText();
    }

    #endregion

    #region Other formats

    /// <summary>
    /// Converts microseconds since 1601 to DateTime (in UTC)
    /// </summary>
    public static DateTime FromWindowsFileTimeMicros(long microseconds)
    {
        return FromUnixSecondsUtc((microseconds - UnixEpochMicroseconds) / MicrosecondsPerSecond);
    }

    /// <summary>
    /// Parses seconds since 2001-01-01 (UTC). Returns null if the string is empty or not a number
    /// </summary>
    public static DateTime? ParseSeconds(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        double seconds;
        if (double.TryParse(text, NumberStyles.Float, new NumberFormatInfo
        {
            NumberDecimalSeparator = ProfileHolder.DecodeString("\ue689\ue093\ue29f\ue6c8", 7)
        }, out seconds))
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            DateTime origin = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return origin.Add(span);
        }
        return null;
    }

    /// <summary>
    /// Converts seconds since the time origin to DateTime
    /// </summary>
    public static DateTime FromSecondsSinceOrigin(double seconds, bool local = false)
    {
        if (seconds - double.MinValue <= double.Epsilon)
        {
            return DefaultValue();
        }
        if (seconds <= TimeSpan.MinValue.TotalSeconds || seconds >= TimeSpan.MaxValue.TotalSeconds)
        {
            return DefaultValue();
        }
        DateTime origin = local ? TimeFormatHelper.OriginLocal : TimeFormatHelper.OriginUtc;
        return origin + TimeSpan.FromSeconds(seconds);
    }

    /// <summary>
    /// Converts .NET DateTime object to long unix time
    /// </summary>
    public static long ToLongUnixTime(DateTime date)
    {
        return TimeFormatHelper.DateUtcToLongUnixTime(date);
    }

    /// <summary>
    /// Converts .NET DateTime object to unix time in seconds
    /// </summary>
    public static long ToUnixTimeSeconds(DateTime date, bool isLocal = false)
    {
        return TimeFormatHelper.DateToUnixTimeSeconds(date, isLocal);
    }

    /// <summary>
    /// Converts .NET DateTime object to int unix time
    /// </summary>
    public static int ToIntUnixTime(DateTime date)
    {
        return TimeFormatHelper.DateUtcTogUnixTime(date);
    }

    /// <summary>
    /// Converts .NET DateTime object to microseconds since 1601
    /// </summary>
    public static long ToWindowsFileTime(DateTime date)
    {
        return ToIntUnixTime(date) * MicrosecondsPerSecond + UnixEpochMicroseconds;
    }

    /// <summary>
    /// Converts .NET DateTime object to seconds since the nanosecond time origin
    /// </summary>
    public static double ToSecondsSinceOrigin(DateTime date)
    {
        DateTime origin = TimeFormatHelper.NsOriginUtc;
        if (TimeFormatHelper.IsDefault(date))
        {
            return 0d;
        }
        if (date <= origin)
        {
            return 0d;
        }
        TimeSpan span = date - origin;
        return span.TotalSeconds;
    }

    /// <summary>
    /// Converts a number of days since the unix epoch to .NET DateTime (in UTC)
    /// </summary>
    public static DateTime FromUnixDays(int days)
    {
        return TimeFormatHelper.ToDateTimeUtc(days * SecondsPerDay);
    }

    /// <summary>
    /// Converts .NET ticks to DateTime (in Local)
    /// </summary>
    public static DateTime FromTicksLocal(long ticks)
    {
        try
        {
            return new DateTime(ticks, DateTimeKind.Local);
        }
        catch (Exception)
        {
            return DefaultValue();
        }
    }

    /// <summary>
    /// Converts mac hfs plus timestamp to DateTime .NET-object
    /// </summary>
    public static DateTime FromMacHfsPlusSeconds(long seconds)
    {
        return TimeFormatHelper.ToMacHfsPlusDateTime(seconds);
    }

    /// <summary>
    /// Converts GPS date and time stamps into UTC DateTime
    /// </summary>
    /// <param name="dateStamp">Date stamp in GPS format</param>
    /// <param name="timeStamp">Time stamp in GPS format</param>
    public static DateTime FromGpsWeekSeconds(double dateStamp, double timeStamp)
    {
        return TimeFormatHelper.ToDateTimeUtcFromGps(dateStamp, timeStamp);
    }

    #endregion
}
