/// <summary>
/// Reuses the degree-minute-second reading for hours, wrapping the hour value at 24.
/// </summary>
public sealed class TimeCoordinate : GpsCoordinate
{
  private const int HoursPerDay = 24;

  public TimeCoordinate(byte[] data, bool byteOrder)
    : base(data, byteOrder, HoursPerDay)
  {
  }
}
