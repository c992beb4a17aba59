/*
 * Tallies artifacts by deletion status and grouping key, then writes one DeletedStatus metadata
 * record for each distinct key. Each Queue method builds a seven-part key and passes it, with the
 * shared dictionary, to CountOccurrences. The key holds disk id, profile id, IsDeleted value, a
 * packed type id, and contact, mail folder and thread ids where the artifact has them. Persist
 * turns each key into a MetadataRecord, unpacks the type id into its three fields and uses the
 * dictionary value as the record count.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Entities;

internal sealed class DeletedArtifactWriter : StoreBase
{
    /// <summary>
    /// Tuples compare by value, so artifacts that match on all seven parts share one entry; its
    /// value becomes the record count in Persist.
    /// </summary>
    private readonly ConcurrentDictionary<Tuple<int, int, DeletedStatus, int, int, int, int>, int> _latestCaseVersionsIndex = new();

    public void QueueItem(IOrderedItem item)
    {
        CountOccurrences(_latestCaseVersionsIndex, GetDeletedStatus(item, default, 0, default, 0, 0));
    }

    public void QueueDbFile(IDbFile dbFile)
    {
        CountOccurrences(_latestCaseVersionsIndex, GetDeletedStatus((IOrderedItem)dbFile, default, 0, dbFile.DbFileType, 0, 0));
    }

    public void QueueContactConnection(IContactConnection contactConnection, ContentFormat combinedDataType)
    {
        CountOccurrences(_latestCaseVersionsIndex, GetDeletedStatus((IOrderedItem)contactConnection, combinedDataType,
            ((CallRecord)contactConnection).ContactId, default, 0, ((CallRecord)contactConnection).ConversationThreadId));
    }

    public void QueueMail(IMail mail)
    {
        CountOccurrences(_latestCaseVersionsIndex, GetDeletedStatus((IOrderedItem)mail, default,
            ((CallRecord)mail).ContactId, default, mail.MailFolderId, 0));
    }

    private static Tuple<int, int, DeletedStatus, int, int, int, int> GetDeletedStatus(IOrderedItem artifactPath, ContentFormat combinedDataType, int contactId, ArtifactCategory dbFileType, int mailFolderId, int conversationThreadId)
    {
        return new Tuple<int, int, DeletedStatus, int, int, int, int>(artifactPath.GetDiskId(),
            artifactPath.GetProfileId(), ((IArtifactRecord2)artifactPath).IsDeleted,
            GetDeletedStatusTypeIdAndSubtypeId(combinedDataType, dbFileType, ((IKeyAbstraction)artifactPath).KeyAbstractionType), contactId, mailFolderId, conversationThreadId);
    }

    /// <summary>
    /// Packs three ids into one int: the key type fills bits 0-15, the content format bits 16-23
    /// and the file category bits 24-31. Example: 5, 3 and 2 give 5 | 196608 | 33554432 = 33751045.
    /// </summary>
    private static int GetDeletedStatusTypeIdAndSubtypeId(ContentFormat combinedDataType, ArtifactCategory dbFileType, KeyAbstractionType keyAbstractionType)
    {
        return (ushort)keyAbstractionType | ((byte)combinedDataType << 16) | ((byte)dbFileType << 24);
    }

    /// <summary>
    /// Reverses the packing. Masking after each shift recovers the top byte even when that byte
    /// made the packed int negative.
    /// </summary>
    private static void SetDeletedStatusTypeIdAndSubtypeId(MetadataRecord deletedStatus, int itemTypeId)
    {
        deletedStatus.ItemTypeId = itemTypeId & 0xffff;
        deletedStatus.ArtifactTypeId = (itemTypeId >> 16) & 0xff;
        deletedStatus.FileTypeId = (itemTypeId >> 24) & 0xff;
    }

    public override bool IsReady() => !_latestCaseVersionsIndex.IsEmpty;

    public override void Persist(IDatabaseSession dbSession, IDbTransaction transaction)
    {
        dbSession.ModelHelper.InsertEnumerableInTransaction(transaction, _latestCaseVersionsIndex.Select(i =>
        {
            var key = i.Key;
            // Disk and profile ids lead the record, and the IsDeleted enum is stored as its
            // invariant integer string.
            var record = new MetadataRecord(key.Item1, key.Item2, "DeletedStatus", TextUtil.ToInvariantString((int)key.Item3))
            {
                ContactId = key.Item5,
                MailFolderId = key.Item6,
                ConversationThreadId = key.Item7
            };
            record.SetCount(i.Value);
            SetDeletedStatusTypeIdAndSubtypeId(record, key.Item4);
            return record;
        }));
    }
}
