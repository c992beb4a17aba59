/*
 * Groups geolocation data into per-profile counts and writes them inside a caller's transaction.
 * SetGeolocations replaces the stored grouping, and IsReady reports whether it holds any entry.
 * Persist walks each entry to store an overview count and remove geo-hit general counts, and, for
 * search-location or photo history, to add a profile count. It then hands the whole set to
 * GeolocationCounter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;

public sealed class GeolocationSection : StoreBase
{
    /// <summary>
    /// Starts empty, so IsReady is false and Persist writes nothing until SetGeolocations runs.
    /// </summary>
    private IReadOnlyCollection<Tuple<IProfile, ReportSection, int>> geolocationCounts = new List<Tuple<IProfile, ReportSection, int>>();

    public void SetGeolocations(IEnumerable<IGeolocationData> geolocations)
    {
        geolocationCounts = GeolocationCounter.GroupGeolocationCounts(geolocations);
    }

    public override bool IsReady() =>
        geolocationCounts.Count > 0;

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        foreach (var entry in geolocationCounts)
        {
            var diskId = entry.Item1.DiskId;
            var profileId = ((IKeyAbstraction)entry.Item1).Id;
            var count = entry.Item3;

            OverviewRecord.StoreOverview(transaction, diskId, profileId, OverviewType.GeoData, count);
            GeneralCountRecord.Remove(transaction, diskId, profileId, KeyAbstractionType.GeoHit, entry.Item3);

            if (entry.Item1.HistoryType == HistoryType.SearchLocation)
            {
                ProfileCountRecord.AddRecord(transaction, diskId, profileId, count);
            }

            if (entry.Item1.HistoryType == HistoryType.Photo)
            {
                ProfileCountRecord.AddRecord(transaction, diskId, profileId, count);
            }
        }

        GeolocationCounter.WriteGeolocationCounts(session, transaction, geolocationCounts);
    }
}
