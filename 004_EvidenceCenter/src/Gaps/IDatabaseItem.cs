using System.Collections.Generic;
using EvidenceCenter.Base.Geolocation;

/// <summary>A stored item with geolocation points of its own; ldo gives those points.</summary>
public interface IDatabaseItem
{
    IList<IGeolocationData> GeolocationData { get; }
}

public static class DatabaseItemExtensions
{
    public static IList<IGeolocationData> ldo(this IDatabaseItem item) => item.GeolocationData;
}
