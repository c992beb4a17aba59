/*
 * Tallies geolocation items per origin type under one profile and turns the tallies into metadata
 * records with field "OriginType", inserted in a transaction. GroupGeolocationCounts feeds
 * WriteGeolocationCounts, which builds each record through CreateOriginTypeRecord.
 * WriteOriginTypeRecords reads such records from a mixed list to update profile counts, GeoData
 * overviews and general counts.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;

internal static class GeolocationCounter
{
  #region M
  internal static IReadOnlyCollection<Tuple<IProfile, ReportSection, int>> GroupGeolocationCounts(
    IEnumerable<IGeolocationData> items)
  {
    // A null sequence yields an empty list rather than an error.
    if (items == null)
      return Array.Empty<Tuple<IProfile, ReportSection, int>>();
    IDictionary<ReportSection, int> counts = new Dictionary<ReportSection, int>();
    IProfile profile = null;
    foreach (IGeolocationData data in items)
    {
      if (data == null)
      {
        AppServices.SecondaryStore.LogError("Incorrect geolocation data are found and will not be counted");
        continue;
      }
      // The profile is fixed by the first non-null item that has one, and all later tallies go to
      // it, whatever profile those items carry.
      profile = profile ?? ((IProfileItemKeyAbstraction) data).Profile;
      if (profile == null)
      {
        AppServices.SecondaryStore.LogError("Geolocation data with no parent profile are found and will not be counted");
        continue;
      }
      ReportSection originType = data.OriginType;
      if (!counts.ContainsKey(originType))
        counts.Add(originType, 0);
      counts[originType]++;
    }
    // For items with origin types A, A, B this yields (profile, A, 2) and (profile, B, 1).
    return counts.Select(pair => new Tuple<IProfile, ReportSection, int>(profile, pair.Key, pair.Value)).ToList();
  }

  internal static void WriteGeolocationCounts(IDatabaseSession session, IDbTransaction transaction,
    IEnumerable<Tuple<IProfile, ReportSection, int>> counts)
  {
    // The origin type is stored as the invariant string of its integer enum value, keyed by the
    // profile's disk id and Id.
    session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>) counts.Select(count => CreateOriginTypeRecord(
      count.Item1.DiskId,
      ((IKeyAbstraction) count.Item1).Id,
      TextUtil.ToInvariantString((int) count.Item2),
      count.Item3)));
  }

  internal static MetadataRecord CreateOriginTypeRecord(
    int diskId,
    int profileId,
    string originType,
    int count)
  {
    MetadataRecord record = new MetadataRecord(diskId, profileId, "OriginType", originType);
    ((AggregateCountRecord<MetadataRecord>) record).SetCount(count);
    return record;
  }

  internal static void WriteOriginTypeRecords(
    IDbTransaction transaction,
    ICollection<MetadataRecord> records)
  {
    // Only records whose metadata field is exactly "OriginType" are processed, and other records
    // in the list are skipped.
    foreach (MetadataRecord record in records.Where(candidate => "OriginType".Equals(candidate.MetadataDbField)))
    {
      int diskId = ((DiskBackedEntity<MetadataRecord>) record).GetDiskId();
      int profileId = ((ProfileRecord2<MetadataRecord>) record).GetProfileId();
      int count = ((AggregateCountRecord<MetadataRecord>) record).GetCount();
      ProfileCountRecord.AddRecord(transaction, diskId, profileId, count);
      OverviewRecord.StoreOverview(transaction, diskId, profileId, OverviewType.GeoData, count);
      GeneralCountRecord.Remove(transaction, diskId, profileId, KeyAbstractionType.GeoData, count);
    }
  }
  #endregion
}
