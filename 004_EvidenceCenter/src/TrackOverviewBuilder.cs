/*
 * Tallies tracks for each disk and profile, then writes those tallies to the database in one
 * transaction. AggregateTracks walks the tracks through StoreBase.VisitItemsCounted, counting
 * geolocation points and how often each type and activity occurs. On each callback that carries a
 * disk, a profile and a total, it queues the track and point totals and builds metadata records.
 * Persist must run after aggregation, because it turns the queued totals into overview,
 * general-count and profile-count rows and then inserts every queued metadata record.
 */
using System;
using System.Collections.Generic;
using System.Data;

internal class TrackOverviewBuilder : StoreBase
{
    /// <summary>
    /// Each tuple is (diskId, profileId, track total), as passed to the final callback.
    /// </summary>
    private readonly IList<Tuple<int, int, int>> trackCounts = new List<Tuple<int, int, int>>();

    /// <summary>
    /// Each tuple is (diskId, profileId, geolocation point count).
    /// </summary>
    private readonly IList<Tuple<int, int, int>> geoDataCounts = new List<Tuple<int, int, int>>();

    private readonly IList<MetadataRecord> metadataRecords = new List<MetadataRecord>();

    public void AggregateTracks(IEnumerable<EvidenceCenter.Base.ITrack> tracks)
    {
        // These accumulators are never reset inside the callbacks, so each final callback sees the
        // counts gathered since this call began.
        int pointCount = 0;
        IDictionary<int, int> typeCounts = new Dictionary<int, int>();
        IDictionary<int, int> activityCounts = new Dictionary<int, int>();
        StoreBase.VisitItemsCounted(tracks, delegate(EvidenceCenter.Base.ITrack track)
        {
        }, delegate(EvidenceCenter.Base.ITrack track)
        {
            // The cast throws InvalidCastException for any track that is not an IDatabaseItem.
            pointCount += ((IDatabaseItem)track).GetGeolocationData().Count;
            TrackOverviewBuilder.Increment(typeCounts, (int)track.Type);
            TrackOverviewBuilder.Increment(activityCounts, (int)track.Activity);
        }, delegate(int diskId, int profileId, int total)
        {
            trackCounts.Add(new Tuple<int, int, int>(diskId, profileId, total));
            geoDataCounts.Add(new Tuple<int, int, int>(diskId, profileId, pointCount));
            AddMetadata(typeCounts, diskId, profileId, "TrackType");
            AddMetadata(activityCounts, diskId, profileId, "ActivityType");
        });
    }

    /// <summary>
    /// Starts an absent key at zero before incrementing it, so the keys 3, 3, 5 yield {3: 2, 5: 1}.
    /// </summary>
    private static void Increment(IDictionary<int, int> counts, int key)
    {
        if (!counts.ContainsKey(key))
        {
            counts.Add(key, 0);
        }
        counts[key]++;
    }

    /// <summary>
    /// Adds one record for each distinct key, holding the key as invariant text and its tally as
    /// the count.
    /// </summary>
    private void AddMetadata(IDictionary<int, int> counts, int diskId, int profileId, string name)
    {
        foreach (var entry in counts)
        {
            var record = new MetadataRecord(diskId, profileId, name, TextUtil.ToInvariantString(entry.Key));
            record.SetCount(entry.Value);
            metadataRecords.Add(record);
        }
    }

    public override bool IsReady()
    {
        return trackCounts.Count > 0 || geoDataCounts.Count > 0 || metadataRecords.Count > 0;
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        foreach (var entry in trackCounts)
        {
            int diskId = entry.Item1;
            int profileId = entry.Item2;
            int count = entry.Item3;
            OverviewRecord.StoreOverview(transaction, diskId, profileId, EvidenceCenter.Base.OverviewType.Track, count);
            GeneralCountRecord.Remove(transaction, diskId, profileId, KeyAbstractionType.TrackType, count);
            ProfileCountRecord.AddRecord(transaction, diskId, profileId, count);
        }
        foreach (var entry in geoDataCounts)
        {
            int diskId = entry.Item1;
            int profileId = entry.Item2;
            int count = entry.Item3;
            OverviewRecord.StoreOverview(transaction, diskId, profileId, EvidenceCenter.Base.OverviewType.GeoData, count);
            GeneralCountRecord.Remove(transaction, diskId, profileId, KeyAbstractionType.ActivityType, count);
            ProfileCountRecord.AddRecord(transaction, diskId, profileId, count);
            // This record is appended before the insert below, so these origin-type records go out
            // in the same batch.
            metadataRecords.Add(GeolocationCounter.CreateOriginTypeRecord(diskId, profileId, TextUtil.ToInvariantString(13), count));
        }
        session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>)metadataRecords);
    }
}
