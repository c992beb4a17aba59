/// <summary>
/// A GPS reading whose whole degrees wrap modulo 90 after normalising.
/// </summary>
public sealed class LatitudeCoordinate : GpsCoordinate
{
  private const int MaxDegrees = 90;

  public LatitudeCoordinate(byte[] data, bool byteOrder)
    : base(data, byteOrder, MaxDegrees)
  {
  }
}
