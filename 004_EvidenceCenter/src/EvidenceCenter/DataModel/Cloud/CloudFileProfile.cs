/*
 * Represents a cloud storage profile that collects CloudFile records in a queue and persists them
 * when its history is saved. ContainsItem adds files to the queue. SaveHistory drains it and
 * writes the profile's unstored origin files, the file rows and the artifact entries inside one
 * transaction. It then hands the file keys to ProfileWorkQueue and continues with the base save.
 * The cloud file type is stored in the inherited ClientTypeId as an integer.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Cloud.Interface;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.SystemFiles;

namespace EvidenceCenter.DataModel.Cloud
{
    public sealed class CloudFileProfile : FileProfileBase<CloudFile>, ICloudFileProfile
    {
        /// <summary>
        /// Each constructor creates this queue with ProfileCache and BatchSize. SaveHistory empties
        /// it each time it runs.
        /// </summary>
        private readonly ProfileCache.ICacheQueue<CloudFile> _batchEnumerable;

        public override HistoryType HistoryType
        {
            get { return HistoryType.CloudStorage; }
        }

        public override int ProfileTypeId
        {
            get { return 17; }
        }

        protected override int BatchSize
        {
            // This value is passed as the batch size every time the queue is created.
            get { return int.MaxValue; }
        }

        public CloudFileType CloudFileType
        {
            // An integer with no named CloudFileType member casts without an error and gives an
            // unnamed enum value.
            get { return (CloudFileType) ClientTypeId; }
            set { ClientTypeId = (int)value; }
        }

        public CloudFileProfile()
        {
            _batchEnumerable = new ProfileCache(this).CreateQueue<CloudFile>(BatchSize, (Func<IVolume, CloudFile, ISourceCatalog>)null, (Func<CloudFile, bool>)null, false);
        }

        public CloudFileProfile(CloudFileType cloudFileType, IProfileSearchStrategy searchStrategy, string path, string name)
            : base(searchStrategy, path, name)
        {
            // The type is assigned before the queue is created, and the queue's ProfileCache is
            // given this instance.
            CloudFileType = cloudFileType;
            _batchEnumerable = new ProfileCache(this).CreateQueue<CloudFile>(BatchSize, (Func<IVolume, CloudFile, ISourceCatalog>)null, (Func<CloudFile, bool>)null, false);
        }

        public CloudFileProfile(CloudFileType cloudFileType, int fileId, string name, bool isCarved = false)
            : base(fileId, String.Empty, name)
        {
            CloudFileType = cloudFileType;
            IsCarved = isCarved;
            _batchEnumerable = new ProfileCache(this).CreateQueue<CloudFile>(BatchSize, (Func<IVolume, CloudFile, ISourceCatalog>)null, (Func<CloudFile, bool>)null, false);
        }

        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            // The summary is saved first, while the profile's DbFile rows still exist.
            EvidenceWriter.SaveProfileSummary(this);

            // This deletes the DbFile rows whose ProfileId matches this profile. The base call
            // then removes the rest of the profile's data.
            Profile.DeleteItemsByKey("DbFile", new[] { this }, "ProfileId");
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);

            base.DeleteAllData(taskProgressHolder);
        }

        public void ContainsItem(CloudFile dbFile)
        {
            _batchEnumerable.TryEnqueue(dbFile);
        }

        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            // This takes every file queued since the last save, so a second call with nothing
            // queued in between gets only newly added files.
            var files = _batchEnumerable.DequeueAll();
            var session = AppServices.GetPrimaryFilter();

            using (var fileWriter = new EvidenceWriter())
            {
                // The origin files, the file rows and the artifact entries are written in one
                // transaction, so either all of them are stored or none are.
                session.RunWithTransaction(transaction =>
                {
                    ((Profile)this).AttachNotStoredFiles(transaction);

                    DbFile.SaveCollection<CloudFile>(transaction, files, fileWriter, null);
                    ArtifactEntry.SaveAll<CloudFile>(session, transaction, files);
                });
            }

            // The keys are queued only after the transaction block has finished.
            ProfileWorkQueue.EnqueueKeys(files);
            base.SaveHistory(taskProgressHolder);
        }

        /// <summary>
        /// This explicit interface member forwards to GetDiskId on this instance.
        /// </summary>
        int IProfile.DiskId
        {
            get { return this.GetDiskId(); }
        }
    }
}
