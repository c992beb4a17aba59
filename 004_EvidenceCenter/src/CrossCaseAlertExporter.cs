/*
 * Turns cross-case alert index items into count rows. BuildAlertRows groups items by profile, then
 * by alert index, item type and item id, and appends one record per group carrying the group size.
 * Records accumulate across calls. Persist inserts all buffered records in the caller's
 * transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

/// <summary>
/// Inserts <see cref="ICrossCaseAlertIndexItem"/>
/// </summary>
internal sealed class CrossCaseAlertExporter : StoreBase
{
    private readonly IList<AlertItemRecord> _items = new List<AlertItemRecord>();

    public void BuildAlertRows(IEnumerable<ICrossCaseAlertIndexItem> items)
    {
        // A null sequence adds nothing, so IsReady stays false unless earlier calls buffered rows.
        if (items == null)
        {
            return;
        }

        foreach (var countGroup in items.GroupBy(a => ((IOrderedItem)a).GetProfileId()))
        {
            // Disk and profile ids come from the group's first item; the disk id of later items is
            // not read.
            var item = countGroup.First();
            var diskId = ((IOrderedItem)item).GetDiskId();
            var profileId = ((IOrderedItem)item).GetProfileId();

            foreach (var groupByAlertCaseInsertData in countGroup
                .GroupBy(a => new AlertGroupKey
                {
                    AlertIndexId = a.AlertIndexId,
                    KeyType = ((IDatabaseItem2)a).ItemType,
                    Rank = ((IDatabaseItem2)a).ItemId
                }))
            {
                // Example: three items under one profile with the same alert index, type and id
                // give one record with ItemCount 3.
                var eventCount = groupByAlertCaseInsertData.Count();
                var insertData = groupByAlertCaseInsertData.Key;

                this._items.Add(new AlertItemRecord {
                    DiskNumber = diskId,
                    ProfileNumber = profileId,
                    AlertIndex = insertData.AlertIndexId,
                    OriginalItemType = (int) insertData.KeyType,
                    ItemId = insertData.Rank,
                    ItemCount = eventCount
                });
            }
        }
    }

    public override bool IsReady() => this._items.Any();

    public override void Persist(IDatabaseSession storage,
        IDbTransaction transaction) =>
        storage.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>)this._items);

    /// <summary>
    /// As a struct, the key is compared by its field values, so equal triples fall into one group.
    /// </summary>
    private struct AlertGroupKey
    {
        public int AlertIndexId;
        public KeyAbstractionType KeyType;
        public int Rank;
    }
}
