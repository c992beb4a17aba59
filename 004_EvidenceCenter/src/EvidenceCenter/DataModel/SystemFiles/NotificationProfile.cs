/*
 * Collects notification artifacts in a thread-safe queue and writes them out when history is
 * saved. AddArtifact only enqueues, and SaveHistory flushes the queue before the base history
 * save. The flush swaps in an empty queue and writes the drained artifacts inside one database
 * transaction through SaveContext. It then passes them to an EvidenceWriter and queues their keys
 * for later work. DeleteAllData removes this profile's stored artifacts, refreshes its summary and
 * then runs the base deletion.
 */
namespace EvidenceCenter.DataModel.SystemFiles
{
    using Fennetor.IO;
    using Fennetor.IO.Model;
    using EvidenceCenter.Base;
    using EvidenceCenter.DataModel.Notifications;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;

    public sealed class NotificationProfile : SystemFileProfile
    {
        [NonSerialized]
        internal string Note;
        private ConcurrentQueue<BaseNotificationArtifact> pendingArtifacts = new ConcurrentQueue<BaseNotificationArtifact>();

        public NotificationProfile()
        {
        }

        public NotificationProfile(IProfileSearchStrategy analyzerOptions, FileInfo filePath, string DisplayName) : base(SystemFileType.Notifications, analyzerOptions, filePath, DisplayName)
        {
        }

        /// <summary>
        /// Rebuilds the file handle from Path and returns null when the file no longer exists;
        /// otherwise it builds a new profile with the same analyzer options and display name and
        /// copies this profile's properties onto it.
        /// </summary>
        public override Profile CreateInstance()
        {
            using (FileInfo path = FileInfoModel.Create(base.Path, 0ul, 0ul))
            {
                if (!path.Exists)
                {
                    return null;
                }
                return this.CopyPropertiesTo(new NotificationProfile(base.GetAnalyzerOptions(), path, this.DisplayName));
            }
        }

        public void AddArtifact(BaseNotificationArtifact artifact)
        {
            // No write happens here; queued artifacts reach storage only on the next SaveHistory.
            this.pendingArtifacts.Enqueue(artifact);
        }

        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);
            // Removes rows in NotificationArtifact whose ProfileId matches this profile.
            Profile.DeleteItemsByKey("NotificationArtifact", new NotificationProfile[] { this }, "ProfileId");
            // The summary write runs through SafeInvoker against the secondary store rather than
            // being called directly.
            SafeInvoker.RunFilteredWithLogger(AppServices.SecondaryStore, this.ClearRelatedData, null, null, false);
            base.DeleteAllData(taskProgressHolder);
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
        }

        public override int ProfileTypeId
        {
            get
            {
                // Fixed type id for this profile kind, 0x16 (22).
                return 0x16;
            }
        }

        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            // Queued artifacts are written before the base history save runs.
            SaveQueuedArtifacts(taskProgressHolder);
            base.SaveHistory(taskProgressHolder);
        }

        private void SaveQueuedArtifacts(IProgressSink progress)
        {
            SaveContext locals = new SaveContext {
                Owner = this
            };
            // The queue is swapped atomically for a fresh one, so an AddArtifact that reads the
            // field after the swap lands in the new queue and is saved on a later call.
            ConcurrentQueue<BaseNotificationArtifact> historyQueue = Interlocked.Exchange<ConcurrentQueue<BaseNotificationArtifact>>(ref this.pendingArtifacts, new ConcurrentQueue<BaseNotificationArtifact>());
            // With nothing queued, no transaction is opened and nothing is written.
            if (historyQueue == null || !historyQueue.Any<BaseNotificationArtifact>())
            {
                return;
            }
            // Snapshots the queue into a list so the transaction and the writer below work on the
            // same set.
            locals.Artifacts = historyQueue.ToList<BaseNotificationArtifact>();
            locals.Session = AppServices.GetPrimaryFilter();
            // RunWithTransaction supplies the transaction that SaveInTransaction uses for all of
            // its writes.
            locals.Session.RunWithTransaction(locals.SaveInTransaction);
            using (EvidenceWriter writer = new EvidenceWriter())
            {
                // The writer and the work queue run only after the transactional insert has
                // returned.
                writer.SaveNotifications(locals.Artifacts);
                ProfileWorkQueue.EnqueueKeys(locals.Artifacts);
            }
        }

        private void ClearRelatedData()
        {
            EvidenceWriter.SaveProfileSummary((IProfile)this);
        }

        /// <summary>
        /// Carries the owner, session and artifact list into the transaction callback.
        /// </summary>
        private sealed class SaveContext
        {
            public NotificationProfile Owner;
            public IDatabaseSession Session;
            public IList<BaseNotificationArtifact> Artifacts;
            [NonSerialized]
            internal string Remark;

            internal void SaveInTransaction(IDbTransaction transaction)
            {
                // The owner's origin files are written first, inside the same transaction as the
                // artifacts.
                this.Owner.AttachNotStoredFiles(transaction);
                // Artifact rows are inserted before ArtifactEntry.SaveAll runs on the same list
                // and transaction.
                this.Session.ModelHelper.InsertEnumerableInTransaction(transaction, this.Artifacts);
                ArtifactEntry.SaveAll<BaseNotificationArtifact>(this.Session, transaction, this.Artifacts);
            }
        }
    }
}
