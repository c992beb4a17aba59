/*
 * Summarizes conversation containers into per-profile count records and writes them to a database.
 * BuildGroups groups the input by profile id and fills three lists: counts per origin, counts per
 * blocked flag, and, for instant-messaging profiles, a count of items with supported origins. The
 * lists are never cleared, so each BuildGroups call adds to them. IsReady reports whether any list
 * has an entry. Persist, called after BuildGroups, inserts the blocked and origin records in the
 * caller's transaction and then stores overview and profile counts from them.
 */
using EvidenceCenter;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public abstract class ConversationRecordBase : StoreBase
{
    [NonSerialized]
    internal String transientTag;
    public const String OriginIdTag = "OriginId";
    /// <summary>
    /// Key type passed to GeneralCountRecord.Insert for each history record.
    /// </summary>
    const KeyAbstractionType ContactKeyType = (KeyAbstractionType)96;
    /// <summary>
    /// Filled by BuildGroups and read by IsReady and Persist.
    /// </summary>
    readonly List<MetadataRecord> blockedRecords = new List<MetadataRecord>();
    readonly List<MetadataRecord> originRecords = new List<MetadataRecord>();
    readonly List<MetadataRecord> historyRecords = new List<MetadataRecord>();

    public override Boolean IsReady()
    {
        if (0 < this.blockedRecords.Count)
            return true;
        if (0 < this.originRecords.Count)
            return true;
        return 0 < this.historyRecords.Count;
    }

    protected void BuildGroups(IEnumerable<IConversationContainer> containers)
    {
        // A null input adds no records, so IsReady is unchanged.
        if (containers == null)
            return;

        // Groups by GetProfileId(); disk id, key id and history flag are read from the first item only, so
        // every item in a group is assumed to share them.
        foreach (IGrouping<Int32, IConversationContainer> keyGroup in containers.GroupBy(x => ((IOrderedItem)x).GetProfileId()))
        {
            IConversationContainer first = keyGroup.First();
            Int32 diskId = ((IOrderedItem)first).GetDiskId();
            Int32 keyId = ((IOrderedItem)first).GetProfileId();
            Boolean isHistory = ((IProfileItemKeyAbstraction)first).Profile is EvidenceCenter.Base.IImProfile;
            Int32 supportedCount = 0;

            // Example: a profile with three containers of origin A and two of origin B gets two
            // origin records, counted 3 and 2. If the profile is an instant-messaging profile and
            // only A is a supported kind, supportedCount ends at 3.
            foreach (IGrouping<ReportLevel, IConversationContainer> originGroup in keyGroup.GroupBy(x => x.Origin))
            {
                ReportLevel origin = originGroup.Key;
                Int32 count = originGroup.Count();
                // The key literal is the same text as OriginIdTag.
                MetadataRecord originRecord = new MetadataRecord(diskId, keyId, "OriginId", TextUtil.ToInvariantString((Int32)origin));
                originRecord.SetCount(count);
                this.originRecords.Add(originRecord);
                if (isHistory && TextHelpers.IsSupportedKind(origin))
                    supportedCount += count;
            }

            // A history record is added only for a positive count, so groups from other profiles
            // or with no supported origins add nothing.
            if (supportedCount > 0)
            {
                MetadataRecord historyRecord = new MetadataRecord(diskId, keyId, (String)null, (String)null);
                historyRecord.SetCount(supportedCount);
                this.historyRecords.Add(historyRecord);
            }

            // Each blocked value adds two records with the same key and value. The first counts
            // all items, and the second, marked ModeId 1, counts non-owners. Example: four blocked
            // items with one owner give counts 4 and 3.
            foreach (IGrouping<Boolean, IConversationContainer> blockedGroup in keyGroup.GroupBy(x => x.Blocked))
            {
                Int32 total = 0;
                Int32 nonOwners = 0;
                foreach (IConversationContainer item in blockedGroup)
                {
                    total++;
                    if (!IsOwner(item))
                        nonOwners++;
                }

                Boolean blocked = blockedGroup.Key;
                MetadataRecord totalRecord = new MetadataRecord(diskId, keyId, "Blocked", blocked.ToString());
                totalRecord.SetCount(total);
                this.blockedRecords.Add(totalRecord);
                MetadataRecord nonOwnerRecord = new MetadataRecord(diskId, keyId, "Blocked", blocked.ToString());
                nonOwnerRecord.SetCount(nonOwners);
                nonOwnerRecord.ModeId = 1;
                this.blockedRecords.Add(nonOwnerRecord);
            }
        }
    }

    /// <summary>
    /// Containers that are not IContact, or whose IsOwner is false, count as non-owners.
    /// </summary>
    static Boolean IsOwner(IConversationContainer container)
    {
        return (container as IContact)?.IsOwner ?? false;
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>)this.blockedRecords);
        session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>)this.originRecords);
        foreach (MetadataRecord record in this.originRecords)
        {
            // One overview is stored per origin record, so a profile with several origins stores
            // several Contacts overviews.
            OverviewRecord.StoreOverview(transaction, ((DiskBackedEntity<MetadataRecord>)record).GetDiskId(), ((ProfileRecord2<MetadataRecord>)record).GetProfileId(), OverviewType.Contacts, ((AggregateCountRecord<MetadataRecord>)record).GetCount());
        }
        foreach (MetadataRecord record in this.historyRecords)
        {
            // The profile id is passed as both the first and third argument.
            GeneralCountRecord.Insert(transaction, ((ProfileRecord2<MetadataRecord>)record).GetProfileId(), ((DiskBackedEntity<MetadataRecord>)record).GetDiskId(), ((ProfileRecord2<MetadataRecord>)record).GetProfileId(), ContactKeyType, ((AggregateCountRecord<MetadataRecord>)record).GetCount());
            ProfileCountRecord.AddRecord(transaction, ((DiskBackedEntity<MetadataRecord>)record).GetDiskId(), ((ProfileRecord2<MetadataRecord>)record).GetProfileId(), ((AggregateCountRecord<MetadataRecord>)record).GetCount());
        }
    }
}
