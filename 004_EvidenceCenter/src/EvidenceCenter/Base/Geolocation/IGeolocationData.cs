using System;

namespace EvidenceCenter.Base.Geolocation
{
    /// <summary>A stored geolocation point: coordinates, time, description and the artifact it belongs to.</summary>
    public interface IGeolocationData
    {
        int Id { get; }

        double? Latitude { get; }

        double? Longitude { get; }

        double? Altitude { get; }

        DateTime? LastTimeUtc { get; }

        string Description { get; }

        IKeyAbstraction Parent { get; }
    }
}
