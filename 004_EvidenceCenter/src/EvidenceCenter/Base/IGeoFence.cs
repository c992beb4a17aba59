using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Geofence region, based on GeoFenceRecord.
/// </summary>
public interface IGeoFence : IProfileItemKeyAbstraction, GeoFenceRecord
{
    /// <summary>
    /// Application that registered the region.
    /// </summary>
    string ApplicationName { get; }

    /// <summary> get the distance form the center point which triggers the transition</summary>
    double Distance { get; }

    /// <summary> Monitor flags</summary>
    int MonitorFlags { get; }

    /// <summary> Creation time in GMT </summary>
    DateTime CreationTimeUtc { get; }
}
