/// <summary>
/// A point parsed from a location link or text: latitude and longitude (either may be missing)
/// and the name or description it came with; geolocation records are made from it.
/// </summary>
public class GeolocationSource
{
    public GeolocationSource()
    {
    }

    public GeolocationSource(double? latitude, double? longitude, string sourceName)
    {
        Latitude = latitude;
        Longitude = longitude;
        SourceName = sourceName;
    }

    public double? Latitude { get; set; }

    public double? Longitude { get; set; }

    public string SourceName { get; set; }

    /// <summary>The description given with the point; the name it is stored under.</summary>
    public string p
    {
        get { return SourceName; }
        set { SourceName = value; }
    }
}
