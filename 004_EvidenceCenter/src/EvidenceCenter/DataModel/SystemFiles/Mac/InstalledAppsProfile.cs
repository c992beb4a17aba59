/*
 * Represents a profile of installed applications, which are collected in memory and written out
 * when the history is saved. SaveHistory stores the collected applications and their artifact
 * entries inside one transaction, then queues their keys and passes them to an EvidenceWriter
 * before the base save runs. DeleteAllData removes the stored applications by profile id. Loading
 * a profile from a reader reads no columns and leaves the list empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.ApplicationData;
using Fennetor.Core.Logging;
using System.Data.Common;

namespace EvidenceCenter.DataModel.SystemFiles.Mac
{
    public sealed class InstalledAppsProfile : Profile
    {
        /// <summary>
        /// Filled only through CopyPropertiesTo; nothing shown here clears it after saving.
        /// </summary>
        private readonly IList<InstalledApplication> installedAppsList = new List<InstalledApplication>();

        public override HistoryType HistoryType
        {
            get
            {
                return HistoryType.InstalledApps;
            }
        }

        public override int ProfileTypeId
        {
            get
            {
                return 25;
            }
        }

        public InstalledAppsProfile()
        {
        }

        public InstalledAppsProfile(IProfileSearchStrategy evidence, string prefix, string description) : base(evidence, prefix, description)
        {
        }
        
        protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            return this;
        }

        public void CopyPropertiesTo(InstalledApplication installedApplication)
        {
            installedAppsList.Add(installedApplication);
        }

        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            var emptyTransaction = AppServices.GetPrimaryFilter();
            // Attaching files, inserting the applications and saving their artifact entries all
            // receive the same transaction object.
            emptyTransaction.RunWithTransaction((Action<IDbTransaction>)(dbTransaction =>
            {
                AttachNotStoredFiles(dbTransaction);

                emptyTransaction.ModelHelper.InsertEnumerableInTransaction(dbTransaction, installedAppsList);

                ArtifactEntry.SaveAll(emptyTransaction, dbTransaction, installedAppsList);
            }));

            // Key queueing, the EvidenceWriter save and the base save run only after the
            // transaction call returns, with the base save last.
            ProfileWorkQueue.EnqueueKeys(installedAppsList);

            using (var writer = new EvidenceWriter())
                writer.SaveInstalledApplications(installedAppsList);

            base.SaveHistory(taskProgressHolder);
        }

        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);
            // Application rows are deleted by matching their ProfileId to this profile before the
            // base class deletes the profile's own data.
            DeleteItemsByKey("InstalledApplication", new[] { this }, "ProfileId");

            SafeInvoker.RunFilteredWithLogger(AppServices.SecondaryStore, () => EvidenceWriter.SaveProfile(this), null, null, false);

            base.DeleteAllData(taskProgressHolder);
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
        }
    }
}
