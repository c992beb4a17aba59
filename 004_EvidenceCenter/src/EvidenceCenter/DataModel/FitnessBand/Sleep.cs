/*
 * Maps one sleep record, with its date, start and end times and resting heart rate, onto the Sleep
 * table in the main database group. Its four columns are appended after the base class's columns
 * when storing. When loading, they are read back by name, and then the base class finishes
 * initialization with the same reader. The explicit IOrderedItem members forward profile and disk
 * ids to the object's own GetProfileId, SetProfileId, GetDiskId and SetDiskId.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel.FitnessBand
{
    public sealed class Sleep : ArtifactModelBase<Sleep>, ISleep, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        public DateTime Date { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public double RestingHeartRate { get; set; }

        public override string TableName
        {
            get
            {
                return "Sleep";
            }
        }

        public override DbGroup DbGroup
        {
            get
            {
                return DbGroup.Main;
            }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return KeyAbstractionType.Sleep;
            }
        }

        /// <summary>
        /// Date, StartTime, EndTime and RestingHeartRate must appear in the same sequence as the
        /// values in GetSpecificValuesToStore, since each name pairs with the value at the same
        /// position.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new[]
                {
                    "Date",
                    "StartTime",
                    "EndTime",
                    "RestingHeartRate"
                });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine)
                .Concat(new object[]
                {
                    Date,
                    StartTime,
                    EndTime,
                    RestingHeartRate
                });
        }

        protected override Sleep InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Column names are string literals repeated from GetSpecificFieldsToStore, so renaming
            // one means changing both; RestingHeartRate is read as a double to match its property
            // type.
            Date = DataReaderExtensions2.GetDateTime(reader, "Date");
            StartTime = DataReaderExtensions2.GetDateTime(reader, "StartTime");
            EndTime = DataReaderExtensions2.GetDateTime(reader, "EndTime");
            RestingHeartRate = DataReaderExtensions2.GetDouble(reader, "RestingHeartRate");

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int id)
        {
            this.SetProfileId(id);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int parentId)
        {
            this.SetDiskId(parentId);
        }
    }
}
