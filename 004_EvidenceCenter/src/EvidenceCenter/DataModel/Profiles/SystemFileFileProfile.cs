/*
 * Collects a profile's files in memory and writes them to the database when its history is saved.
 * Each constructor creates one ProfileCache, kept as fileDbIds, and from it a queue of DbFile
 * items that AddFile fills. SaveHistory drains that queue in WriteFilesToDB, saving the files
 * together with the profile's not-stored files in one transaction, then hands them to
 * ProfileWorkQueue before the base history is saved. LoadFilesOfType reads this profile's stored
 * file rows of one category and queues the ones still present on another profile.
 */
using Fennetor.Core.DataModel.Profile;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.SystemFiles;
using System;
using System.Collections.Generic;
using EvidenceCenter.DataModel.Interfaces;
using Interfaces = EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.Profiles
{
    public class SystemFileFileProfile : EvidenceCenter.DataModel.SystemFiles.SystemFileProfile, EvidenceCenter.Base.IFileProfile
    {
        /// <summary>
        /// The cache that owns fileStorage; its Count is what TotalItemsCountInSession reports.
        /// </summary>
        readonly ProfileCache fileDbIds;
        /// <summary>
        /// Files waiting to be saved; filled by AddFile and emptied only by WriteFilesToDB.
        /// </summary>
        readonly ProfileCache.ICacheQueue<Interfaces.DbFile> fileStorage;

        /// <summary>
        /// Every constructor sets up both fields the same way: the queue's limit is int.MaxValue,
        /// and its factory takes the file's NotStoredArtifactPath when set, otherwise builds one
        /// from the volume with ArtifactFactory.CreateFromStream.
        /// </summary>
        protected SystemFileFileProfile()
        {
            var idsHolder = new ProfileCache(this);

            fileDbIds = idsHolder;
            fileStorage = idsHolder.CreateQueue<DbFile>(int.MaxValue,
                (volume, file) => file.NotStoredArtifactPath ?? ArtifactFactory.CreateFromStream(volume, file), null, false);
        }

        protected SystemFileFileProfile(SystemFileType systemFileType, int profileTypeId, string displayName)
            : base(systemFileType, profileTypeId, displayName)
        {
            var idsHolder = new ProfileCache(this);

            fileDbIds = idsHolder;
            fileStorage = idsHolder.CreateQueue<DbFile>(int.MaxValue,
                (volume, file) => file.NotStoredArtifactPath ?? ArtifactFactory.CreateFromStream(volume, file), null, false);
        }

        protected SystemFileFileProfile(SystemFileType systemFileType, int profileTypeId, string displayName,
            string prettyPath)
            : base(systemFileType, profileTypeId, displayName, prettyPath)
        {
            var idsHolder = new ProfileCache(this);

            fileDbIds = idsHolder;
            fileStorage = idsHolder.CreateQueue<DbFile>(int.MaxValue,
                (volume, file) => file.NotStoredArtifactPath ?? ArtifactFactory.CreateFromStream(volume, file), null, false);
        }

        protected SystemFileFileProfile(SystemFileType systemFileType, IProfileSearchStrategy context,
            FileInfo fileInfo,
            string displayName)
            : base(systemFileType, context, fileInfo, displayName)
        {
            var idsHolder = new ProfileCache(this);

            fileDbIds = idsHolder;
            fileStorage = idsHolder.CreateQueue<DbFile>(int.MaxValue,
                (volume, file) => file.NotStoredArtifactPath ?? ArtifactFactory.CreateFromStream(volume, file), null, false);
        }

        public void AddFile(Interfaces.DbFile file)
        {
            fileStorage.TryEnqueue(file);
        }

        public int TotalItemsCountInSession => fileDbIds.Count;

        public override bool HasHistory => HasArtifacts;

        public bool HasFiles => HasArtifacts;

        public int FilesCount => ProfileCountRecord.SetCount(Id);

        /// <summary>
        /// The files are written between the 0 and 100 progress reports, before the base class
        /// saves its own history.
        /// </summary>
        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            this.ReportProgress(taskProgressHolder, "SavingData", 0);
            WriteFilesToDB();
            this.ReportProgress(taskProgressHolder, "SavingData", 100);
            base.SaveHistory(taskProgressHolder);
        }

        void WriteFilesToDB()
        {
            // The queue is emptied first, so the same list is both saved and later passed to
            // ProfileWorkQueue.
            var files = fileStorage.DequeueAll();

            using (var c = new EvidenceWriter())
            {
                AppServices
                    .GetPrimaryFilter()
                    .RunWithTransaction(transactionToRollBack =>
                    {
                        // The profile's origin files are attached in the same transaction as its
                        // files, so they are written or rolled back together.
                        AttachNotStoredFiles(transactionToRollBack);

                        Interfaces.DbFile.SaveCollection(transactionToRollBack, files, c, null);
                    });
            }

            // Runs only after RunWithTransaction has returned and the writer is disposed.
            ProfileWorkQueue.EnqueueKeys(files);
        }

        /// <summary>
        /// Filters on this profile's Id, not on profile's, so it copies this profile's stored rows
        /// of category fileType onto profile: rows whose FileInfo is null or no longer exists are
        /// skipped, the rest become new DbFile items with the same DbFileType, queued through
        /// AddFile.
        /// </summary>
        protected IList<Interfaces.DbFile> LoadFilesOfType(SystemFileFileProfile profile, ArtifactCategory fileType)
        {
            var result = new List<Interfaces.DbFile>();

            foreach (var f in AppServices.GetPrimaryFilter().ModelHelper.EnumerateByQuery<Interfaces.DbFile>(
                SqlExpression.And(
                    SqlExpression.Equal("ProfileId", Id),
                    SqlExpression.Equal("FileTypeId", fileType))))
            {
                var fileInfo = f.FileInfo;

                using (fileInfo)
                {
                    if (fileInfo == null || !fileInfo.Exists)
                        continue;

                    profile.AddFile(
                        new Interfaces.DbFile(f.DbFileType, profile, fileInfo));
                }
            }

            return result;
        }

        int IProfile.DiskId => this.GetDiskId();
    }
}
