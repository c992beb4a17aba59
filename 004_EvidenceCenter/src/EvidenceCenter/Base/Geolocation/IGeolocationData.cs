using System;

namespace EvidenceCenter.Base.Geolocation
{
    /// <summary>A stored geolocation point: coordinates, time, description and the artifact it belongs to.</summary>
    public interface IGeolocationData : IKeyAbstraction, IOrderedItem
    {
        double? Latitude { get; }

        double? Longitude { get; }

        double? Altitude { get; }

        DateTime? LastTimeUtc { get; }

        string Description { get; }

        IKeyAbstraction Parent { get; }

        ReportSection OriginType { get; }

        bool IsWithinDistance(IGeolocationData value, double allowedError);
    }
}
