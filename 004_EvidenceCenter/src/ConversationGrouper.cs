/*
 * Aggregates a batch of conversations into metadata and count records, then writes them all in one
 * database transaction. GroupConversations splits the input by profile id. ProcessGroup splits
 * each profile by thread and then by contact, and ProcessConversations tallies each contact group
 * per artifact type. Results collect in private lists that are never emptied here. IsReady reports
 * whether any list holds data, and Persist reads every list, so GroupConversations must run first
 * for anything to be written.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.Geolocation;

public sealed class ConversationGrouper : StoreBase
{
    /// <summary>
    /// Null input returns without recording anything. Each group from GetProfileId() is processed once, with
    /// its own threads and contacts.
    /// </summary>
    public void GroupConversations(IEnumerable<IConversation> conversations)
    {
        bool flag = conversations == null;
        if (flag)
        {
            return;
        }
        // Items are cast to IOrderedItem for the key, so each item must implement it or the cast
        // throws. GroupBy yields only non-empty groups, which ProcessGroup relies on.
        foreach (IGrouping<int, IConversation> groupingByMessengerId in conversations.GroupBy((IConversation x) => ((IOrderedItem)x).GetProfileId()))
        {
            ProcessGroup(groupingByMessengerId);
        }
    }

    private void ProcessGroup(IGrouping<int, IConversation> profileGroup)
    {
        // First() cannot fail because groups are never empty, and the disk id of the first item is
        // used for every record of this profile group.
        int num = ((IOrderedItem)profileGroup.First<IConversation>()).GetDiskId();
        // The statement below casts every item to GeoFenceRecord and replaces geolocationCounts
        // with a new list of old plus new entries, which is why that field is not readonly.
        int key = profileGroup.Key;
        // Only items whose CountGeolocationData() is positive contribute to the geolocation counts.
        geolocationCounts = geolocationCounts.Concat(GeolocationCounter.GroupGeolocationCounts(from x in profileGroup
                                                                      where ((GeoFenceRecord)x).CountGeolocationData() > 0
                                                                      select ((GeoFenceRecord)x).BestGeolocationData())).ToList();
        // Thread grouping casts each item to CallRecord for ConversationThreadId. Contacts are
        // grouped inside each thread, so a contact appearing in two threads yields two
        // contactCounts entries and two ProcessConversations calls.
        foreach (IGrouping<int, IConversation> groupingByThread in profileGroup.GroupBy((IConversation x) => ((CallRecord)x).ConversationThreadId))
        {
            threadCounts.Add(new Tuple<int, int, int, int>(num, key, groupingByThread.Key, groupingByThread.Count<IConversation>()));
            foreach (IGrouping<int, IConversation> groupingByContact in groupingByThread.GroupBy((IConversation x) => ((CallRecord)x).ContainerId))
            {
                contactCounts.Add(new Tuple<int, int, int, int>(num, key, groupingByContact.Key, groupingByContact.Count<IConversation>()));
                ProcessConversations(num, key, groupingByThread.Key, groupingByContact.Key, groupingByContact);
            }
        }
    }

    /// <summary>
    /// Called once per contact group. diskId..contactId carry the first-item value, group key, thread key
    /// and contact key into every record written below.
    /// </summary>
    private void ProcessConversations(int diskId, int profileId, int threadId, int contactId, IEnumerable<IConversation> conversations)
    {
        // num totals the items across all artifact-type groups of this contact group.
        int num = 0;
        foreach (IGrouping<ContentFormat, IConversation> groupingByArtifactType in conversations.GroupBy((IConversation x) => x.ArtifactType))
        {
            // The enum key is cast through byte, so the stored type id is a value from 0 to 255.
            int artifactTypeId = (byte)groupingByArtifactType.Key;
            int num2 = 0;
            // concurrentDictionary counts ToUin and concurrentDictionary2 counts FromUin, both
            // ignoring case under the invariant culture, so "abc" and "ABC" share one entry.
            // concurrentDictionary3 and concurrentDictionary4 count MessengerType and IsSent.
            ConcurrentDictionary<string, int> concurrentDictionary = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            ConcurrentDictionary<string, int> concurrentDictionary2 = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            ConcurrentDictionary<MessengerType, int> concurrentDictionary3 = new ConcurrentDictionary<MessengerType, int>();
            ConcurrentDictionary<IsSentType, int> concurrentDictionary4 = new ConcurrentDictionary<IsSentType, int>();
            int num3 = 0;
            int num4 = 0;
            foreach (IConversation conversation in groupingByArtifactType)
            {
                // Null or empty sender and recipient ids are not counted, so the FromUin and ToUin
                // totals can be smaller than num2. MessengerType and IsSent are counted for every
                // item.
                bool flag = !string.IsNullOrEmpty(conversation.FromUin);
                if (flag)
                {
                    CountOccurrences<string>(concurrentDictionary2, conversation.FromUin);
                }
                bool flag2 = !string.IsNullOrEmpty(conversation.ToUin);
                if (flag2)
                {
                    CountOccurrences<string>(concurrentDictionary, conversation.ToUin);
                }
                CountOccurrences<MessengerType>(concurrentDictionary3, conversation.MessengerType);
                CountOccurrences<IsSentType>(concurrentDictionary4, conversation.IsSent);
                // HasAttachment true counts under Label, false under Category, so num3 + num4 always equals
                // num2.
                bool flag3 = ((ArtifactBase2)conversation).HasAttachment;
                if (flag3)
                {
                    num3++;
                }
                else
                {
                    num4++;
                }
                num2++;
            }
            // One metadata record is written per distinct value, carrying its count; ToUin values
            // a, A and b give two records with counts 2 and 1.
            EnumerableExtensions.AddRange<MetadataRecord>(metadataRecords, from x in concurrentDictionary
                                                                           select CreateMetadataRecord(diskId, profileId, threadId, contactId, artifactTypeId, "ToUin", x.Key, x.Value));
            EnumerableExtensions.AddRange<MetadataRecord>(metadataRecords, from x in concurrentDictionary2
                                                                           select CreateMetadataRecord(diskId, profileId, threadId, contactId, artifactTypeId, "FromUin", x.Key, x.Value));
            // Enum keys are turned into text through TextUtil.ToInvariantString on their int value.
            EnumerableExtensions.AddRange<MetadataRecord>(metadataRecords, from x in concurrentDictionary3
                                                                           select CreateMetadataRecord(diskId, profileId, threadId, contactId, artifactTypeId, "MessengerType", TextUtil.ToInvariantString((int)x.Key), x.Value));
            EnumerableExtensions.AddRange<MetadataRecord>(metadataRecords, from x in concurrentDictionary4
                                                                           select CreateMetadataRecord(diskId, profileId, threadId, contactId, artifactTypeId, "IsSent", TextUtil.ToInvariantString((int)x.Key), x.Value));
            IList<MetadataRecord> list = metadataRecords;
            // Two AttachmentCount records are written per artifact type, even when a count is
            // zero. The Label value holds items with attachments, and the Category value holds
            // those without.
            MetadataRecord metadataRecord = new MetadataRecord(diskId, profileId, "AttachmentCount", ArtifactLabels.Label)
            {
                ContactId = contactId,
                ConversationThreadId = threadId
            };
            metadataRecord.SetCount(num3);
            metadataRecord.ArtifactTypeId = artifactTypeId;
            list.Add(metadataRecord);
            IList<MetadataRecord> list2 = metadataRecords;
            MetadataRecord metadataRecord2 = new MetadataRecord(diskId, profileId, "AttachmentCount", ArtifactLabels.Category)
            {
                ContactId = contactId,
                ConversationThreadId = threadId
            };
            metadataRecord2.SetCount(num4);
            metadataRecord2.ArtifactTypeId = artifactTypeId;
            list2.Add(metadataRecord2);
            // Example: a contact group of 5 items, 3 of type A (1 with an attachment) and 2 of
            // type B, gives Label 1 and Category 2 for A and Label 0 and Category 2 for B. It adds
            // artifactTypeCounts entries of 3 and 2, and num ends at 5.
            num += num2;
            // The entry carries no thread or contact id, so several contact groups of one profile
            // add separate entries for the same disk, profile and type.
            artifactTypeCounts.Add(new Tuple<int, int, int, int>(diskId, profileId, artifactTypeId, num2));
        }
        // num equals the number of items in conversations, because every one falls into exactly one
        // artifact-type group.
        groupCounts.Add(new Tuple<int, int, int>(diskId, profileId, num));
    }

    /// <summary>
    /// Builds the record shape used for the value tallies. The inline AttachmentCount records above
    /// follow the same steps, with a label as the value.
    /// </summary>
    private static MetadataRecord CreateMetadataRecord(int ownerId, int accountId, int threadId, int contactId, int artifactTypeId, string name, string value, int count)
    {
        MetadataRecord metadataRecord = new MetadataRecord(ownerId, accountId, name, value)
        {
            ContactId = contactId,
            ConversationThreadId = threadId
        };
        metadataRecord.SetCount(count);
        metadataRecord.ArtifactTypeId = artifactTypeId;
        return metadataRecord;
    }

    public override bool IsReady()
    {
        // Returns true as soon as any of the six collections holds an entry, whether or not
        // Persist has already run.
        return metadataRecords.Any<MetadataRecord>() || groupCounts.Any<Tuple<int, int, int>>() || artifactTypeCounts.Any<Tuple<int, int, int, int>>() || contactCounts.Any<Tuple<int, int, int, int>>() || threadCounts.Any<Tuple<int, int, int, int>>() || geolocationCounts.Any<Tuple<IProfile, ReportSection, int>>();
    }

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        // Metadata is written before any count records, all within the transaction.
        session.ModelHelper.InsertEnumerableInTransaction(transaction, metadataRecords);
        // groupCounts holds one entry per contact group, so a profile reaches both calls once per
        // contact group, each time with that group's total.
        foreach (Tuple<int, int, int> tuple in groupCounts)
        {
            ProfileCountRecord.AddRecord(transaction, tuple.Item1, tuple.Item2, tuple.Item3);
            GeneralCountRecord.Remove(transaction, tuple.Item1, tuple.Item2, KeyAbstractionType.ExtractionGroup, tuple.Item3);
        }
        foreach (Tuple<int, int, int, int> tuple4 in artifactTypeCounts)
        {
            // Type ids with no OverviewType mapping are skipped and leave no overview record.
            OverviewType? overviewType = MessageFormatter.MapOverviewType(tuple4.Item3);
            bool hasValue = overviewType.HasValue;
            if (hasValue)
            {
                OverviewRecord.StoreOverview(transaction, tuple4.Item1, tuple4.Item2, overviewType.Value, tuple4.Item4);
            }
        }
        foreach (Tuple<int, int, int, int> tuple2 in contactCounts)
        {
            // Item3 is the contact id here. It goes first in GeneralCountRecord.Insert, ahead of
            // disk and profile.
            int item = tuple2.Item3;
            ConversationCounter<ContactConversationCounter>.InsertCount(transaction, tuple2.Item1, tuple2.Item2, tuple2.Item3, tuple2.Item4);
            GeneralCountRecord.Insert(transaction, item, tuple2.Item1, tuple2.Item2, KeyAbstractionType.ArtifactTypeWithCount, tuple2.Item4);
        }
        foreach (Tuple<int, int, int, int> tuple3 in threadCounts)
        {
            // Works like the contact loop, with the thread id in Item3 and the thread counter
            // type.
            int item2 = tuple3.Item3;
            ConversationCounter<ConversationThreadCounter>.InsertCount(transaction, tuple3.Item1, tuple3.Item2, tuple3.Item3, tuple3.Item4);
            GeneralCountRecord.Insert(transaction, item2, tuple3.Item1, tuple3.Item2, KeyAbstractionType.ArtifactTypeWithCount, tuple3.Item4);
        }
        foreach (Tuple<IProfile, ReportSection, int> tuple5 in geolocationCounts)
        {
            // Only the profile and the count are read here. The whole collection, ReportSection
            // values included, goes to WriteGeolocationCounts afterwards.
            IProfile item3 = tuple5.Item1;
            OverviewRecord.StoreOverview(transaction, item3.DiskId, item3.Id, OverviewType.GeoData, tuple5.Item3);
        }
        GeolocationCounter.WriteGeolocationCounts(session, transaction, geolocationCounts);
    }

    /// <summary>
    /// Value tallies and AttachmentCount records from every contact group processed so far.
    /// </summary>
    private readonly IList<MetadataRecord> metadataRecords = new List<MetadataRecord>();

    /// <summary>
    /// Holds (disk id, profile id, item total), with one entry per contact group.
    /// </summary>
    private readonly IList<Tuple<int, int, int>> groupCounts = new List<Tuple<int, int, int>>();

    /// <summary>
    /// Holds (disk id, profile id, contact id, item count), with one entry per contact within a
    /// thread.
    /// </summary>
    private readonly IList<Tuple<int, int, int, int>> contactCounts = new List<Tuple<int, int, int, int>>();

    /// <summary>
    /// Holds (disk id, profile id, thread id, item count), with one entry per thread within a
    /// profile.
    /// </summary>
    private readonly IList<Tuple<int, int, int, int>> threadCounts = new List<Tuple<int, int, int, int>>();

    /// <summary>
    /// Holds (disk id, profile id, artifact type id, item count), with one entry per artifact type
    /// within a contact group.
    /// </summary>
    private readonly IList<Tuple<int, int, int, int>> artifactTypeCounts = new List<Tuple<int, int, int, int>>();

    /// <summary>
    /// Holds geolocation counts per profile and report section. It is rebuilt in ProcessGroup for
    /// every profile group.
    /// </summary>
    private IReadOnlyCollection<Tuple<IProfile, ReportSection, int>> geolocationCounts = new List<Tuple<IProfile, ReportSection, int>>();
}
