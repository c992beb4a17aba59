/*
 * Models a stored system event log file record, adding only the SystemEventLog category, key
 * abstraction type and a reader hook to DbFile.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Database;
using System.Data;

namespace EvidenceCenter.Analyzers.SystemEventLog
{
    public sealed class EventLogFile : DbFile
    {
        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.EvenLogFile;

        public EventLogFile()
            : base(ArtifactCategory.SystemEventLog)
        { }

        /// <summary>
        /// Takes an ISystemEventLogProfile rather than any IProfile, tying these records to event
        /// log profiles.
        /// </summary>
        public EventLogFile(ISystemEventLogProfile profile, FileInfo fileInfo)
            : base(ArtifactCategory.SystemEventLog, profile, fileInfo)
        { }


        protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            return this;
        }
    }
}
