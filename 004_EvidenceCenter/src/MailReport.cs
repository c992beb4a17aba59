/*
 * Turns a set of mails into folder counts, per-folder metadata rows and per-profile counts, then
 * writes them in one transaction. GroupMailsByFolder groups mails by folder id and passes
 * callbacks to StoreBase.VisitItemsCounted. Those callbacks share captured counters that are
 * reset, raised per mail and turned into rows per folder. Results go into three instance lists,
 * which IsReady checks and Persist writes. Calling GroupMailsByFolder again adds to the lists
 * rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;

public sealed class MailReport : StoreBase
{
    /// <summary>
    /// Each tuple holds account id, period id, folder id, direct mail count and counted mail count;
    /// ancestor folders get 0 as the direct count.
    /// </summary>
    private readonly IList<Tuple<int, int, int, int, int>> folderCounts = new List<Tuple<int, int, int, int, int>>();
    private readonly IList<MetadataRecord> metadataRecords = new List<MetadataRecord>();
    private readonly IList<Tuple<int, int, int>> profileCounts = new List<Tuple<int, int, int>>();

    /// <summary>
    /// Walks up from folder toward the root, adding one row per folder, and stops at a null parent.
    /// For a folder Inbox under Root with 5 mails, the caller adds (account, period, Inbox, 5, 5)
    /// and this adds (account, period, Root, 0, 5).
    /// </summary>
    private void AddFolderChain(IMailFolder folder, int accountId, int periodId, int mailCount)
    {
        if (folder == null)
        {
            return;
        }

        folderCounts.Add(new Tuple<int, int, int, int, int>(accountId, periodId, folder.Id, 0, mailCount));
        AddFolderChain(folder.Parent(), accountId, periodId, mailCount);
    }

    public void GroupMailsByFolder(IEnumerable<IMail> mails)
    {
        // These locals are captured by the callbacks below, and they hold one folder's totals only
        // if the reset callback runs before each folder's mails are counted.
        ConcurrentDictionary<string, int> sendToAddressCounts = null;
        ConcurrentDictionary<string, int> senderCounts = null;
        var disposableEmailCount = 0;
        var suspiciousCount = 0;
        var lowImportanceCount = 0;
        var normalImportanceCount = 0;
        var highImportanceCount = 0;
        var attachmentCount = 0;
        var unknownCount = 0;

        // Grouping by MailFolderId makes each group stand for one folder; grouped is null when
        // mails is null.
        var grouped = mails?.GroupBy(r => r.MailFolderId);

        StoreBase.VisitItemsCounted<IMail>(grouped, email => { }, delegate(IMail email)
            {
                // The new dictionaries compare keys ignoring case, so "ABC" and "abc" count as one
                // key.
                sendToAddressCounts = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                senderCounts = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                disposableEmailCount = 0;
                suspiciousCount = 0;
                lowImportanceCount = 0;
                normalImportanceCount = 0;
                highImportanceCount = 0;
                attachmentCount = 0;
                unknownCount = 0;
            }, email =>
            {
                // Blank or whitespace values are skipped, so they add no key.
                if (!string.IsNullOrWhiteSpace(email.SendToAddress))
                {
                    StoreBase.CountOccurrences(sendToAddressCounts, email.SendToAddress);
                }
                if (!string.IsNullOrWhiteSpace(email.Sender))
                {
                    StoreBase.CountOccurrences(senderCounts, email.Sender);
                }

                // Flag3 raises both counters, so one mail with Flag1 and one with Flag3 give a
                // disposable count of 2 and a suspicious count of 1; any other flag value counts
                // toward neither.
                switch (email)
                {
                    case var _ when email.DisposableEmail == ScanFlags.Flag1:
                        disposableEmailCount = disposableEmailCount + 1;
                        break;
                    case var _ when email.DisposableEmail == ScanFlags.Flag2:
                        suspiciousCount = suspiciousCount + 1;
                        break;
                    case var _ when email.DisposableEmail == ScanFlags.Flag3:
                        disposableEmailCount = disposableEmailCount + 1;
                        suspiciousCount = suspiciousCount + 1;
                        break;
                }

                var importance = email.ImportanceLevel;
                // Levels other than Low, Normal and High are counted in none of the three rows.
                switch (importance)
                {
                    case ImportanceLevel.Low:
                        lowImportanceCount = lowImportanceCount + 1;
                        break;
                    case ImportanceLevel.Normal:
                        normalImportanceCount = normalImportanceCount + 1;
                        break;
                    case ImportanceLevel.High:
                        highImportanceCount = highImportanceCount + 1;
                        break;
                }

                // Every mail lands in exactly one of these two counters, so with 10 mails and 3
                // where HasAttachment is true the rows hold 3 and 7.
                if (((ArtifactBase2)email).HasAttachment)
                {
                    attachmentCount = attachmentCount + 1;
                }
                else
                {
                    unknownCount = unknownCount + 1;
                }
            }, (folderId, email, accountId, periodId, mailCount) =>
            {
                var folder = email.MailFolder;

                // Adds one row per distinct recipient and one per distinct sender, each tagged
                // with this folder's id and its count.
                this.metadataRecords.AddRange(sendToAddressCounts.Select(pair =>
                {
                    var row = new MetadataRecord(accountId, periodId, "SendToAddress", pair.Key){MailFolderId = folderId};
                    row.SetCount(pair.Value);
                    return row;
                }));
                this.metadataRecords.AddRange(senderCounts.Select(pair =>
                {
                    var row = new MetadataRecord(accountId, periodId, "Sender", pair.Key){MailFolderId = folderId};
                    row.SetCount(pair.Value);
                    return row;
                }));

                // The disposable rows appear only when their count is above zero, while the
                // importance and attachment rows below are written even when they hold 0.
                if (disposableEmailCount > 0)
                {
                    var disposableRow = new MetadataRecord(accountId, periodId, "DisposableEmail", ArtifactLabels.Value){MailFolderId = folderId};
                    disposableRow.SetCount(disposableEmailCount);
                    this.metadataRecords.Add(disposableRow);
                }

                if (suspiciousCount > 0)
                {
                    var suspiciousRow = new MetadataRecord(accountId, periodId, "DisposableEmail", ArtifactLabels.Extra){MailFolderId = folderId};
                    suspiciousRow.SetCount(suspiciousCount);
                    this.metadataRecords.Add(suspiciousRow);
                }

                var lowRow = new MetadataRecord(accountId, periodId, "Importance", ArtifactLabels.Title){MailFolderId = folderId};
                lowRow.SetCount(lowImportanceCount);
                this.metadataRecords.Add(lowRow);

                var normalRow = new MetadataRecord(accountId, periodId, "Importance", ArtifactLabels.Description){MailFolderId = folderId};
                normalRow.SetCount(normalImportanceCount);
                this.metadataRecords.Add(normalRow);

                var highRow = new MetadataRecord(accountId, periodId, "Importance", ArtifactLabels.Subtitle){MailFolderId = folderId};
                highRow.SetCount(highImportanceCount);
                this.metadataRecords.Add(highRow);

                var attachmentRow = new MetadataRecord(accountId, periodId, "AttachmentCount", ArtifactLabels.Label){MailFolderId = folderId};
                attachmentRow.SetCount(attachmentCount);
                // Both attachment rows set ArtifactTypeId to -1, unlike the other rows, which keep
                // what the constructor sets.
                attachmentRow.ArtifactTypeId = -1;
                this.metadataRecords.Add(attachmentRow);

                var unknownRow = new MetadataRecord(accountId, periodId, "AttachmentCount", ArtifactLabels.Category){MailFolderId = folderId};
                unknownRow.SetCount(unknownCount);
                unknownRow.ArtifactTypeId = -1;
                this.metadataRecords.Add(unknownRow);

                // The folder itself gets mailCount as both its direct and counted value.
                this.folderCounts.Add(new Tuple<int, int, int, int, int>(accountId, periodId, folderId, mailCount, mailCount));

                // Starts at the parent so the folder is not added twice; the folder comes from the
                // mail passed to this callback.
                this.AddFolderChain(folder.Parent(), accountId, periodId, mailCount);
            }, (diskId, profileId, count) =>
            {
                this.profileCounts.Add(new Tuple<int, int, int>(diskId, profileId, count));
            });
    }

    /// <summary>
    /// True when any of the three lists holds an entry.
    /// </summary>
    public override bool IsReady() =>
        this.folderCounts.Any() || this.metadataRecords.Any() || profileCounts.Any();

    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        // Folder rows are inserted one at a time, then profile counts, then all metadata rows in
        // one call, all in the given transaction.
        foreach (var folderCount in folderCounts)
        {
            MailCountRecord.Insert(transaction, folderCount.Item1, folderCount.Item2, folderCount.Item3, folderCount.Item4, folderCount.Item5);
        }

        foreach (var profileCount in profileCounts)
        {
            var diskId = profileCount.Item1;
            var profileId = profileCount.Item2;
            var count = profileCount.Item3;

            ProfileCountRecord.AddRecord(transaction, diskId, profileId, count);
            OverviewRecord.StoreOverview(transaction, diskId, profileId, OverviewType.Mails, count);
        }

        session.ModelHelper.InsertEnumerableInTransaction(transaction, metadataRecords);
    }
}
