/*
 * Groups voicemail entries by container id and passes the groups to VisitItemsCounted with local
 * callbacks. Those callbacks share sendersByUin and total. CountSender and AddGroup read both, and
 * AddGroup expects InitializeSenders to have created the dictionary first. AddGroup buffers a
 * counter row, a per-sender count record for each distinct FromUin, and an "IsSent" record holding
 * the group count. AddRow buffers one container row per entry. Persist inserts the metadata
 * records, then the counter rows, then the entry rows.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;

public sealed class VoiceMailArtifacts : StoreBase
{
    private readonly System.Collections.Generic.IList<System.Tuple<int, int, int>> _contactCounterRecords =
        new System.Collections.Generic.List<System.Tuple<int, int, int>>();

    private readonly System.Collections.Generic.IList<System.Tuple<int, int, int>> _contactCounterRecordsTotalCounts =
        new System.Collections.Generic.List<System.Tuple<int, int, int>>();

    private readonly System.Collections.Generic.IList<MetadataRecord> _contacts =
        new System.Collections.Generic.List<MetadataRecord>();

    /// <summary>
    /// Each tuple holds group id, parent id, entry id and the entry's index.
    /// </summary>
    private readonly System.Collections.Generic.IList<System.Tuple<int, int, int, int>> _contactsCoreEntityContainerRecords
        = new System.Collections.Generic.List<System.Tuple<int, int, int, int>>();

    public void BuildVoiceMailGroups(System.Collections.Generic.IEnumerable<IVoiceMailEntry> entries)
    {
        ConcurrentDictionary<string, int> sendersByUin = null;
        var total = 0;

        // Null input passes null on, and entries sharing a ContainerId form one group.
        var registers = entries == null ? null : entries.GroupBy(entry => ComputeGroupKey(entry));

        void InitializeSenders(IVoiceMailEntry entry)
        {
            // Each call replaces the dictionary, and its case-insensitive comparer counts "ABC"
            // and "abc" as one sender.
            sendersByUin = new ConcurrentDictionary<string, int>(System.StringComparer.InvariantCultureIgnoreCase);
        }

        void CountSender(IVoiceMailEntry entry)
        {
            // Adds attachments to a running total that InitializeSenders does not reset.
            total += ((ArtifactBase2)entry).AttachmentCount;

            // Entries with a null or empty FromUin add attachments but no sender count.
            if (!string.IsNullOrEmpty(((IContactConnectionWithDirection)entry).FromUin))
            {
                CountOccurrences(sendersByUin, ((IContactConnectionWithDirection)entry).FromUin);
            }
        }

        void AddRow(int entryId, IVoiceMailEntry entry, int groupId, int parentId, int index)
        {
            _contactsCoreEntityContainerRecords.Add(
                new System.Tuple<int, int, int, int>(groupId, parentId, entryId, index)
            );
        }

        void AddGroup(int groupId, int parentId, int count)
        {
            _contactCounterRecords.Add(
                new System.Tuple<int, int, int>(groupId, parentId, count)
            );

            _contactCounterRecordsTotalCounts.Add(
                new System.Tuple<int, int, int>(groupId, parentId, total)
            );

            EnumerableExtensions.AddRange(
                _contacts,
                sendersByUin.Select(uinCountPair => CreateSenderArtifact(groupId, parentId, uinCountPair))
            );

            // Stores the group's count under the Status label with artifact type 3, matching the
            // sender records.
            var isSent = new MetadataRecord(groupId, parentId, "IsSent", ArtifactLabels.Status);
            ((AggregateCountRecord<MetadataRecord>)isSent).SetCount(count);
            isSent.ArtifactTypeId = 3;
            _contacts.Add(isSent);
        }

        VisitItemsCounted<IVoiceMailEntry>(
            registers,
            InitializeSenders,
            ApplyEntry,
            CountSender,
            AddRow,
            AddGroup
        );
    }

    /// <inheritdoc />
    public override bool IsReady() => _contacts.Any() || _contactCounterRecords.Any() ||
        _contactCounterRecordsTotalCounts.Any() || _contactsCoreEntityContainerRecords.Any();

    /// <inheritdoc />
    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        session.ModelHelper.InsertEnumerableInTransaction(transaction, (IEnumerable<IDbRecord>)_contacts);

        foreach (var row in _contactCounterRecords)
        {
            // For each group, the same count feeds a general-count removal, a VoiceMails overview
            // and a profile-count row.
            GeneralCountRecord.Remove(transaction, row.Item1, row.Item2, KeyAbstractionType.VoiceMail, row.Item3);
            OverviewRecord.StoreOverview(transaction, row.Item1, row.Item2, OverviewType.VoiceMails, row.Item3);
            ProfileCountRecord.AddRecord(transaction, row.Item1, row.Item2, row.Item3);
        }

        foreach (var row in _contactsCoreEntityContainerRecords)
        {
            // The entry id goes first, ahead of group and parent ids, unlike the tuple order.
            GeneralCountRecord.Insert(transaction, row.Item3, row.Item1, row.Item2, KeyAbstractionType.VoiceMailEntry, row.Item4);
        }
    }

    private static int ComputeGroupKey(IVoiceMailEntry entry)
    {
        return ((CallRecord)entry).ContainerId;
    }

    /// <summary>
    /// Does nothing, so no per-entry action runs beyond counting and row building.
    /// </summary>
    private static void ApplyEntry(IVoiceMailEntry entry)
    {
    }

    /// <summary>
    /// A sender "abc" seen twice becomes a FromUin record with value "abc", count 2 and artifact
    /// type 3.
    /// </summary>
    private static MetadataRecord CreateSenderArtifact(int groupId, int parentId, KeyValuePair<string, int> uinCountPair)
    {
        var record = new MetadataRecord(groupId, parentId, "FromUin", uinCountPair.Key);
        ((AggregateCountRecord<MetadataRecord>)record).SetCount(uinCountPair.Value);
        record.ArtifactTypeId = 3;
        return record;
    }
}
