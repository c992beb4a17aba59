using System.Collections.Generic;
using EvidenceCenter.Base.Geolocation;

/// <summary>A stored item with geolocation points of its own; GetGeolocationData gives those points.</summary>
public interface IDatabaseItem
{
    IList<IGeolocationData> GeolocationData { get; }
}

public static class DatabaseItemExtensions
{
    public static IList<IGeolocationData> GetGeolocationData(this IDatabaseItem item) => item.GeolocationData;
}
