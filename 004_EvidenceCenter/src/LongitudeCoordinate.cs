/// <summary>
/// A GPS reading whose whole degrees wrap modulo 180 after normalising.
/// </summary>
public sealed class LongitudeCoordinate : GpsCoordinate
{
  private const int MaxDegrees = 180;

  public LongitudeCoordinate(byte[] data, bool byteOrder)
    : base(data, byteOrder, MaxDegrees)
  {
  }
}
