/*
 * Holds the event log file records of one system event log profile, saved in batches of 500.
 * DeleteAllData reports progress around clearing the profile's SystemEventLog rows before the base
 * cleanup; BeforeDelete instead clears its DbFile rows, then base data, with no progress. Saving
 * resets paging before the base save.
 */
using Fennetor.IO;
using EvidenceCenter.Analyzers.SystemEventLog;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Profiles;
using System;

namespace EvidenceCenter.Analyzers
{
    public sealed class SystemEventLogProfile : FileProfileBase<EventLogFile>, ISystemEventLogProfile
    {
        public override HistoryType HistoryType => HistoryType.SystemEventLog;
        public override int ProfileTypeId => 16;

        internal SystemEventLogProfile()
            : base()
        { }

        public SystemEventLogProfile(string id)
            : base(id)
        { }

        public SystemEventLogProfile(int clientID, string fullPath, bool isCarved = false)
            : base(clientID, string.Empty, fullPath)
        {
            IsCarved = isCarved;
        }

        public override bool ExistsOnDisk()
        {
            return true;
        }

        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            // A null sink is allowed; progress is then not reported, while the deletion still
            // runs.
            if (taskProgressHolder != null)
            {
                taskProgressHolder.FireProgress(String.Format("DeletingProfileHistory"), 0);
            }

            DeleteItemsByKey("SystemEventLog", new SystemEventLogProfile[] { this }, "ProfileId");

            if (taskProgressHolder != null)
            {
                taskProgressHolder.FireProgress(String.Format("DeletingProfileHistory"), 100);
            }

            base.DeleteAllData(taskProgressHolder);
        }

        public override void BeforeDelete()
        {
            base.BeforeDelete();
            DeleteItemsByKey("DbFile", new SystemEventLogProfile[] { this }, "ProfileId");

            // Calls the base DeleteAllData directly, so this override's SystemEventLog deletion
            // and progress reports are not run here.
            base.DeleteAllData(null);
        }

        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            ResetPager();

            base.SaveHistory(taskProgressHolder);
        }

        protected override int BatchSize => 500;

        /// <summary>
        /// Wraps the FileInfo in an EventLogFile bound to this profile before the base check.
        /// </summary>
        public void ContainsItem(FileInfo fileInfo)
        {
            base.ContainsItem(new EventLogFile(this, fileInfo));
        }

        #region ISystemEventLogProfile

        /// <summary>
        /// The kind is kept in ClientTypeId as its integer value, so both properties share one
        /// store.
        /// </summary>
        public SystemEventLogKind SystemEventLogType { get => (SystemEventLogKind)ClientTypeId; set => ClientTypeId = (int)value; }
        int IProfile.DiskId => GetDiskId();
        #endregion
    }
}
