/// <summary>
/// A profile together with the places found in it, as shown on the map.
/// </summary>
public interface IProfileGeoData
{
}
