/*
 * Turns an EXIF-style triple of rationals (degrees, minutes and seconds, eight bytes each) into a
 * normalised degree-minute-second value, and also parses text of the same form into decimal
 * degrees. The constructor reads the parts in order and passes each part's fractional remainder
 * down as a carry into the next smaller unit. It then pushes any overflow back up and wraps
 * degrees at a limit chosen by the subclass.
 */
using System;
using System.Globalization;
using System.Linq;
using Fennetor.Core.Logging;

public class GpsCoordinate
{
  private const int ComponentSize = 8;
  private const int RoundingDigits = 2;
  private readonly int degrees;
  private readonly int minutes;
  private readonly double seconds;

  /// <summary>
  /// Needs at least 24 bytes. Example: 25/2, 30/1 and 15/1 read as 12.5, 30 and 15. The half degree
  /// carries 30 into minutes, giving 60, which then rolls over into 13° 0' 15".
  /// </summary>
  public GpsCoordinate(byte[] data, bool byteOrder, int degreeLimit)
  {
    double carry = 0;
    this.degrees = GpsCoordinate.ReadWholeComponent(data, 0, byteOrder, ref carry);
    this.minutes = GpsCoordinate.ReadWholeComponent(data, ComponentSize, byteOrder, ref carry);
    this.seconds = GpsCoordinate.ReadSecondsComponent(data, 2 * ComponentSize, byteOrder, carry);
    if (this.seconds >= 60.0)
    {
      int extraMinutes = (int) Math.Floor(this.seconds / 60.0);
      this.minutes += extraMinutes;
      this.seconds -= (double) (extraMinutes * 60);
    }
    if (this.minutes >= 60)
    {
      this.degrees += this.minutes / 60;
      this.minutes %= 60;
    }
    // Degrees at or above the limit wrap by modulo, so with a limit of 90 a reading of 95 becomes
    // 5.
    if (this.degrees >= degreeLimit)
      this.degrees %= degreeLimit;
  }

  private static int ReadWholeComponent(byte[] data, int offset, bool byteOrder, ref double carry)
  {
    double value = GpsCoordinate.ReadRational(data, offset, byteOrder) + carry;
    int whole = (int) Math.Floor(value);
    carry = Math.Round((value - (double) whole) * 60.0, RoundingDigits);
    return whole;
  }

  private static double ReadSecondsComponent(byte[] data, int offset, bool byteOrder, double carry)
  {
    return GpsCoordinate.ReadRational(data, offset, byteOrder) + carry;
  }

  private static double ReadRational(byte[] data, int offset, bool byteOrder)
  {
    byte[] buffer = new byte[ComponentSize];
    Array.Copy((Array) data, offset, (Array) buffer, 0, ComponentSize);
    return new Rational(buffer, byteOrder).ToDouble();
  }

  public static bool TryParseGps(string text, out double? value)
  {
    value = new double?();
    if (string.IsNullOrEmpty(text))
      return false;
    // Drops the last character of each space-separated part, which is expected to be a unit mark.
    // For example, "12° 30' 15\"" yields "12", "30" and "15".
    string[] parts = text.Split(' ').Select(part => part.Length > 0 ? part.Substring(0, part.Length - 1) : part).ToArray();
    if (parts.Length != 3)
      return false;
    double parsedDegrees;
    double parsedMinutes;
    double parsedSeconds;
    if (!NumericHelpers.TryParseDouble(parts[0], out parsedDegrees) || !NumericHelpers.TryParseDouble(parts[1], out parsedMinutes))
    {
      AppServices.SecondaryStore.Trace("GPS coordinates cannot be parsed, original string: {0}", (object) text);
      return false;
    }
    // A seconds part that fails to parse is only logged, and the method still returns true.
    if (!NumericHelpers.TryParseDouble(parts[2], out parsedSeconds))
      ((IBasicLogger) AppServices.SecondaryStore).LogMessage("Seconds component of GPS coordinates cannot be parsed, original string: {0}", (object) text);
    value = new double?(GpsCoordinate.Combine(parsedDegrees, parsedMinutes, parsedSeconds));
    return true;
  }

  private static double Combine(double degreesPart, double minutesPart, double secondsPart)
  {
    // For 12, 30 and 15 this gives 12 + 0.5 + 0.0041667, which is about 12.5042.
    return degreesPart + minutesPart / 60.0 + secondsPart / 3600.0;
  }

  public double ToDecimalValue()
  {
    return GpsCoordinate.Combine((double) this.degrees, (double) this.minutes, this.seconds);
  }

  public override string ToString()
  {
    return string.Format((IFormatProvider) CultureInfo.InvariantCulture, "{0}° {1}' {2}\"", (object) this.degrees, (object) this.minutes, (object) this.seconds);
  }

  public string FormatWithSeparator(string separator)
  {
    return string.Format((IFormatProvider) CultureInfo.InvariantCulture, "{0}{3}{1}{3}{2}", (object) this.degrees, (object) this.minutes, (object) this.seconds, (object) separator);
  }
}
