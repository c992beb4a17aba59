/*
 * Converts between decimal degrees and text. ParseDegrees reads degree-minute-second strings.
 * FormatValue and FormatWithDefaults write a value as degrees, minutes and seconds followed by a
 * hemisphere letter, and FormatLocation joins the two as a "(lat, long)" pair. TryParseDms reads a
 * compact signed form ending in '/'. That form holds latitude, longitude and an optional altitude,
 * with the digit count deciding how each number is cut up. None of the methods share state; each
 * works only on its arguments.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using EvidenceCenter.Base.Geolocation;

public static class CoordinateConverter
{
    private const int MinutesPerDegree = 60;
    private const int SecondsPerMinute = 60;
    private const string North = "N";
    private const string South = "S";
    private const string East = "E";
    private const string West = "W";
    private const int DegreesOnlyDigits = 2;
    private const int MinutesLength = 2;
    private const int DegreesMinutesDigits = 4;
    private const int DegreesMinutesSecondsDigits = 6;
    private const char DecimalPoint = '.';
    private const char MinusSign = '-';
    private const char Terminator = '/';
    /// <summary>
    /// Each alternative is a capture group, so Regex.Split keeps the sign and slash tokens among
    /// its results.
    /// </summary>
    private const string SignPattern = "(\\+)|(-)|(/)";
    private const string LocationFormat = "({0}, {1})";

    public static double? ParseDegrees(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }
        // "40°30'45" splits into "40", "30" and "45", giving 40 + 30/60 + 45/3600 = 40.5125.
        var array = value.Split(new char[]
        {
            '°',
            '\''
        });
        var degrees = 0.0;
        var minutes = 0.0;
        var seconds = 0.0;
        var degreesOk = true;
        var minutesOk = true;
        var secondsOk = true;
        // With no '°' or '\'' the array has one element, so nothing is parsed and the method
        // returns 0.0 rather than null; two parts parse degrees and minutes only.
        if (array.Length >= 2)
        {
            degreesOk = NumericHelpers.TryParseDouble(array[0], out degrees);
            minutesOk = NumericHelpers.TryParseDouble(array[1], out minutes);
            secondsOk = array.Length < 3 || NumericHelpers.TryParseDouble(array[2], out seconds);
        }
        if (degreesOk && minutesOk && secondsOk)
        {
            return new double?(degrees + minutes / 60.0 + seconds / 3600.0);
        }
        return null;
    }

    private static string FormatDegrees(double value)
    {
        return SafeInvoker.Get<string>(() =>
        {
            var absolute = Math.Abs(value);
            // Anything above int.MaxValue could not be held in the int degree count, so it formats
            // as empty.
            if (absolute > 2147483647.0)
            {
                return string.Empty;
            }
            var degrees = NumericHelpers.TruncateToInt(absolute);
            // The fractional degrees times 60 give minutes; the fraction of that, times 60, gives
            // seconds, printed with two decimals.
            var minutesPart = (absolute - (double)degrees) * 60.0;
            var minutes = NumericHelpers.TruncateToInt(minutesPart);
            var seconds = (minutesPart - minutes) * 60.0;
            return string.Format((IFormatProvider)CultureInfo.InvariantCulture, "{0}°{1}'{2:F2}\"", degrees, minutes, seconds);
        }, string.Empty, null, null);
    }

    private static string AppendHemisphere(string text, double value, string positive, string negative)
    {
        var empty = string.Empty;
        // Zero and negative values take the negative letter.
        return text + empty + ((value > 0.0) ? positive : negative);
    }

    private static string FormatCoordinate(double? value, string positive, string negative)
    {
        if (value == null)
        {
            return string.Empty;
        }
        var text = CoordinateConverter.FormatDegrees(value.Value);
        if (string.IsNullOrEmpty(text))
        {
            // An empty result from FormatDegrees is passed on as is, with no hemisphere letter.
            return text;
        }
        return CoordinateConverter.AppendHemisphere(text, value.Value, positive, negative);
    }

    public static string FormatValue(double? value)
    {
        return CoordinateConverter.FormatCoordinate(value, "N", "S");
    }

    public static string FormatWithDefaults(double? value)
    {
        return CoordinateConverter.FormatCoordinate(value, "E", "W");
    }

    public static string FormatLocation(IGeolocationData data)
    {
        if (data == null)
        {
            return string.Empty;
        }
        // Latitude is written with N/S and longitude with E/W.
        return string.Format("({0}, {1})", CoordinateConverter.FormatValue(data.Latitude), CoordinateConverter.FormatWithDefaults(data.Longitude));
    }

    public static bool TryParseDms(string text, out double? latitude, out double? longitude, out double? altitude)
    {
        latitude = null;
        longitude = null;
        altitude = null;
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }
        if (text[text.Length - 1] != '/')
        {
            return false;
        }
        if (!Regex.IsMatch(text, "(\\+)|(-)|(/)"))
        {
            return false;
        }
        // Empty tokens are dropped. For "+40.5-075.25/" this leaves "+", "40.5", "-", "075.25",
        // "/" (5 parts), and an altitude adds a sign and a number (7 parts). Index 0 and 1 hold
        // the latitude sign and digits, 2 and 3 the longitude, 4 and 5 the altitude.
        var parts = Regex.Split(text, "(\\+)|(-)|(/)").Where(v => !string.IsNullOrEmpty(v)).ToArray();
        if (parts.Length != 5 && parts.Length != 7)
        {
            return false;
        }
        if (string.IsNullOrEmpty(parts[1]) && string.IsNullOrEmpty(parts[3]))
        {
            return false;
        }
        // Only the latitude's integer digits choose the layout, 2 for degrees, 4 for degrees and
        // minutes, 6 for seconds as well. Longitude is read as having one more degree digit.
        var integerDigits = parts[1].IndexOf('.');
        if (integerDigits < 0)
        {
            integerDigits = parts[1].Length;
        }
        if (integerDigits != 2 && integerDigits != 4 && integerDigits != 6)
        {
            return false;
        }
        var latitudeDegreesText = integerDigits == 2 ? parts[1] : parts[1].Substring(0, 2);
        var longitudeDegreesText = integerDigits == 2 ? parts[3] : parts[3].Substring(0, 3);
        double latitudeDegrees;
        var latitudeOk = NumericHelpers.TryParseDouble(latitudeDegreesText, out latitudeDegrees);
        if (latitudeOk)
        {
            latitude = latitudeDegrees;
        }
        double longitudeDegrees;
        var longitudeOk = NumericHelpers.TryParseDouble(longitudeDegreesText, out longitudeDegrees);
        if (longitudeOk)
        {
            longitude = longitudeDegrees;
        }
        if (!latitudeOk && !longitudeOk)
        {
            return false;
        }
        if (integerDigits > 2)
        {
            if (latitudeOk)
            {
                var latitudeMinutes = 0.0;
                // For "4012.5" the minutes text is "12.5", so latitude becomes 40 + 12.5/60.
                var minutesText = integerDigits == 4 ? parts[1].Substring(2) : parts[1].Substring(2, 2);
                latitudeOk = NumericHelpers.TryParseDouble(minutesText, out latitudeMinutes);
                if (latitudeOk)
                {
                    latitude += latitudeMinutes / 60.0;
                }
            }
            if (longitudeOk)
            {
                var longitudeMinutes = 0.0;
                // Longitude minutes start after its three degree digits, as in "07530.25" giving
                // 75 + 30.25/60.
                var minutesText = integerDigits == 4 ? parts[3].Substring(3) : parts[3].Substring(3, 2);
                longitudeOk = NumericHelpers.TryParseDouble(minutesText, out longitudeMinutes);
                if (longitudeOk)
                {
                    longitude += longitudeMinutes / 60.0;
                }
            }
        }
        if (integerDigits > 4)
        {
            if (latitudeOk)
            {
                var latitudeSeconds = 0.0;
                // In the 6-digit form seconds run from the fifth character to the end, as in
                // "401230.5" giving 30.5 seconds.
                latitudeOk = NumericHelpers.TryParseDouble(parts[1].Substring(4), out latitudeSeconds);
                if (latitudeOk)
                {
                    latitude += latitudeSeconds / 3600.0;
                }
            }
            if (longitudeOk)
            {
                var longitudeSeconds = 0.0;
                longitudeOk = NumericHelpers.TryParseDouble(parts[3].Substring(5), out longitudeSeconds);
                if (longitudeOk)
                {
                    longitude += longitudeSeconds / 3600.0;
                }
            }
        }
        if (parts.Length == 7)
        {
            double height;
            if (NumericHelpers.TryParseDouble(parts[5], out height))
            {
                altitude = height;
                // Altitude is parsed unsigned and takes its sign from the token in front of it.
                if (parts[4].FirstOrDefault() == '-')
                {
                    altitude = -altitude;
                }
            }
        }
        // Signs are applied last, so every earlier addition works on magnitudes.
        if (parts[0].FirstOrDefault() == '-')
        {
            latitude = -latitude;
        }
        if (parts[2].FirstOrDefault() == '-')
        {
            longitude = -longitude;
        }
        return true;
    }
}
