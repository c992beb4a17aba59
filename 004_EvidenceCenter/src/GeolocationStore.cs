/*
 * Buffers ordered items as per-disk, per-key counts plus any metadata records a sink produces,
 * then writes them in one transaction. Add drives StoreBase.VisitItemsCounted, which creates a
 * TSink, hands it each item and reports each count. Persist first inserts the buffered records,
 * then turns each pending count into overview, count and incident rows as the overridable Should*
 * switches allow.
 */
#nullable disable
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;

internal abstract class GeolocationStore<TItem, TSink> : StoreBase where TItem : IOrderedItem where TSink : GeolocationSink<TItem>, new()
{
  private readonly ICollection<PendingEntry> pendingEntries = (ICollection<PendingEntry>) new List<PendingEntry>();
  private readonly ICollection<MetadataRecord> records = (ICollection<MetadataRecord>) new List<MetadataRecord>();

  protected abstract KeyAbstractionType GetKeyAbstractionType();

  /// <summary>
  /// Ready as soon as either buffer holds anything.
  /// </summary>
  public sealed override bool IsReady()
  {
    if (pendingEntries.Count > 0)
      return true;
    return records.Count > 0;
  }

  protected virtual bool ShouldWriteDetails()
  {
    return false;
  }

  protected virtual bool ShouldWriteOverview()
  {
    return true;
  }

  protected virtual bool ShouldWriteIncidents()
  {
    return false;
  }

  protected virtual bool ShouldWriteTotals()
  {
    return true;
  }

  protected virtual void WriteOriginTypes(IDbTransaction transaction, ICollection<MetadataRecord> metadataRecords)
  {
  }

  public sealed override void Persist(IDatabaseSession session, IDbTransaction transaction)
  {
    if (records != null && records.Count > 0)
    {
      // Subclasses see the records before they are inserted.
      WriteOriginTypes(transaction, this.records);
      session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>) this.records);
    }
    // Returning true here skips all of the per-entry count writing below.
    if (ShouldWriteDetails())
      return;
    OverviewType? overviewType = KeyTypeResolver.ToOverviewType(GetKeyAbstractionType());
    IncidentInvestigationType investigationType = KeyTypeResolver.MapIncidentType(GetKeyAbstractionType(), -1, "", -1);
    // The incident type depends only on the key type, so it is resolved once for all entries.
    bool hasIncident = investigationType != IncidentInvestigationType.None;
    foreach (PendingEntry entry in pendingEntries)
    {
      int count = entry.Count;
      int diskId = entry.DiskId;
      int keyId = entry.KeyId;
      if (overviewType.HasValue)
        OverviewRecord.StoreOverview(transaction, diskId, keyId, overviewType.Value, count);
      if (ShouldWriteOverview())
        GeneralCountRecord.Remove(transaction, diskId, keyId, GetKeyAbstractionType(), count);
      if (ShouldWriteIncidents())
        ProfileCountRecord.AddRecordWithCount(transaction, diskId, keyId, count);
      if (ShouldWriteTotals())
        ProfileCountRecord.AddRecord(transaction, diskId, keyId, count);
      if (hasIncident)
        IncidentCountRecord.Insert(transaction, diskId, keyId, investigationType, count);
    }
  }

  public void Add(IEnumerable<TItem> items)
  {
    GeolocationSink<TItem> sink = null;
    // The first callback creates a new sink and stores it in the captured variable, so the item
    // and batch callbacks use the most recently created sink.
    StoreBase.VisitItemsCounted<TItem>(
      items,
      item => sink = new TSink(),
      item => sink.Accept(item),
      (diskId, keyId, count) =>
      {
        pendingEntries.Add(new PendingEntry(diskId, keyId, count));
        // The sink appends to the shared records list, which Persist later inserts.
        sink.OnBatchAdded(records, diskId, keyId);
      });
  }

  private class PendingEntry
  {
    public readonly int DiskId;
    public readonly int KeyId;
    public readonly int Count;

    public PendingEntry(int diskId, int keyId, int count)
    {
      DiskId = diskId;
      KeyId = keyId;
      Count = count;
    }
  }
}
