using System;
using System.Globalization;

namespace EvidenceCenter.Base.Time
{
    /// <summary>
    /// Conversions from the time stamps found in evidence (Unix seconds and milliseconds, Cocoa
    /// NSDate seconds since 2001, HFS+ seconds since 1904, GPS weeks) to DateTime, and the text
    /// forms of dates and times. A value out of DateTime's range gives the unset date, or throws
    /// where the caller asks for that.
    /// </summary>
    public static partial class TimeFormatHelper
    {
        /// <summary>The origin of Cocoa's NSDate: 2001-01-01 UTC.</summary>
        public static readonly DateTime NsOriginUtc = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly DateTime HfsPlusOriginUtc = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly DateTime GpsOriginUtc = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);

        private const string DefaultDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        private const string DefaultDateFormat = "yyyy-MM-dd";

        private const string DefaultTimeFormat = "hh\\:mm\\:ss";

        private static DateTime AddSeconds(DateTime origin, double seconds, bool throwWhenInvalid)
        {
            try
            {
                return origin.AddSeconds(seconds);
            }
            catch (ArgumentOutOfRangeException)
            {
                if (throwWhenInvalid)
                    throw;
                return DefaultDateTime;
            }
        }

        public static DateTime ToDateTimeUtcFromNs(double seconds, bool throwWhenInvalid = false)
        {
            return AddSeconds(NsOriginUtc, seconds, throwWhenInvalid);
        }

        public static DateTime ToDateTimeLocalFromNs(double seconds, bool throwWhenInvalid = false)
        {
            DateTime utc = ToDateTimeUtcFromNs(seconds, throwWhenInvalid);
            return IsDefault(utc) ? utc : utc.ToLocalTime();
        }

        public static DateTime ToDateTimeUtc(long unixTimeStamp, bool throwWhenInvalid = false)
        {
            return AddSeconds(OriginUtc, unixTimeStamp, throwWhenInvalid);
        }

        public static DateTime ToDateTimeUtc(ulong unixTimeStamp)
        {
            return AddSeconds(OriginUtc, unixTimeStamp, false);
        }

        public static DateTime? ToDateTimeUtc(double? unixTimeStamp)
        {
            if (!unixTimeStamp.HasValue)
                return null;
            return AddSeconds(OriginUtc, unixTimeStamp.Value, false);
        }

        public static DateTime ToDateTimeLocal(long unixTimeStamp, bool throwWhenInvalid = false)
        {
            DateTime utc = ToDateTimeUtc(unixTimeStamp, throwWhenInvalid);
            return IsDefault(utc) ? utc : utc.ToLocalTime();
        }

        public static DateTime ToDateTimeLocal(ulong unixTimeStamp)
        {
            DateTime utc = ToDateTimeUtc(unixTimeStamp);
            return IsDefault(utc) ? utc : utc.ToLocalTime();
        }

        /// <summary>Unix milliseconds to UTC; false when the value is out of range.</summary>
        public static bool ToDateTimeUtcLong(long milliseconds, out DateTime result)
        {
            try
            {
                result = OriginUtc.AddMilliseconds(milliseconds);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                result = DefaultDateTime;
                return false;
            }
        }

        /// <summary>Unix milliseconds to local time; false when the value is out of range.</summary>
        public static bool ToDateTimeLocalLong(long milliseconds, out DateTime result)
        {
            if (!ToDateTimeUtcLong(milliseconds, out result))
                return false;
            result = result.ToLocalTime();
            return true;
        }

        /// <summary>Seconds since 1904-01-01 UTC, as HFS+ stores them.</summary>
        public static DateTime ToMacHfsPlusDateTime(long seconds)
        {
            return AddSeconds(HfsPlusOriginUtc, seconds, false);
        }

        /// <summary>A GPS week number and the seconds into that week, from 1980-01-06 UTC.</summary>
        public static DateTime ToDateTimeUtcFromGps(double weeks, double seconds)
        {
            return AddSeconds(GpsOriginUtc, weeks * 7 * 86400 + seconds, false);
        }

        public static long DateUtcToLongUnixTime(DateTime date)
        {
            return (long)(date.ToUniversalTime() - OriginUtc).TotalSeconds;
        }

        public static long DateToUnixTimeSeconds(DateTime date, bool isLocal)
        {
            return (long)(isLocal ? date - OriginLocal : date - OriginUtc).TotalSeconds;
        }

        /// <summary>Unix seconds as an int; dates past 2038 are clamped to int's range.</summary>
        public static int DateUtcTogUnixTime(DateTime date)
        {
            long seconds = DateUtcToLongUnixTime(date);
            return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, seconds));
        }

        /// <summary>
        /// The date in the given format (by default "yyyy-MM-dd HH:mm:ss"); an unset date gives
        /// padString, as does a format that does not apply unless throwWhenInvalid.
        /// </summary>
        public static string FormatDate(DateTime? date, string format, string padString, bool throwWhenInvalid)
        {
            if (IsDefault(date))
                return padString;
            try
            {
                return date.Value.ToString(format ?? DefaultDateTimeFormat, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                if (throwWhenInvalid)
                    throw;
                return padString;
            }
        }

        /// <summary>
        /// A date whose time is midnight is taken as one whose time is unknown and shown cut to
        /// unknownTimeFormat; an unset date shows unknownTimeStub.
        /// </summary>
        public static string FormatDateUnknowingTime(DateTime date, string unknownTimeFormat = "d", string unknownTimeStub = "")
        {
            if (IsDefault(date))
                return unknownTimeStub;
            if (date.TimeOfDay == TimeSpan.Zero)
                return date.ToString(unknownTimeFormat, CultureInfo.InvariantCulture);
            return FormatDate(date, null, unknownTimeStub, false);
        }

        public static string FormatDateWithoutTime(DateTime? date, bool throwWhenInvalid)
        {
            return FormatDate(date, DefaultDateFormat, string.Empty, throwWhenInvalid);
        }

        public static string FormatDateWithoutTime(DateTime date, string customFormat, bool throwWhenInvalid)
        {
            return FormatDate(date, customFormat ?? DefaultDateFormat, string.Empty, throwWhenInvalid);
        }

        /// <summary>The span as hours, minutes and seconds ("hh:mm:ss"), with days in front when there are any.</summary>
        public static string FormatTime(TimeSpan span, string customFormat = null)
        {
            if (customFormat != null)
                return span.ToString(customFormat, CultureInfo.InvariantCulture);
            string text = span.ToString(DefaultTimeFormat, CultureInfo.InvariantCulture);
            return span.Days > 0 ? span.Days.ToString(CultureInfo.InvariantCulture) + "." + text : text;
        }
    }
}
