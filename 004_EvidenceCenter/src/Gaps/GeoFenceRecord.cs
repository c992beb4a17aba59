using EvidenceCenter.Base.Geolocation;

/// <summary>
/// An artifact that can carry geolocation points: how many it has, the best of them, and the point
/// that is stored for it in the case database.
/// </summary>
public interface GeoFenceRecord
{
    int CountGeolocationData();

    IGeolocationData BestGeolocationData();

    IGeolocationData ToDatabaseStorableObject();

    int GeolocationDataId { get; set; }
}
