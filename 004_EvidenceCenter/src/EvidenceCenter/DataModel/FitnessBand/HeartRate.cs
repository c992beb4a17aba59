/*
 * Maps a single heart-rate reading, a pulse value and the time it was measured, onto the HeartRate
 * table in the main database group. When storing, this class appends its own two column names and
 * values after those the base class supplies. When loading, it reads the same two columns back and
 * then hands the reader to the base class. The IOrderedItem members only forward the profile and
 * disk ids.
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
    public sealed class HeartRate : ArtifactModelBase<HeartRate>, IHeartRate, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        public const string MeasureTimeColumn = "MeasureTime";

        public int Pulse { get; set; }

        public DateTime MeasureTime { get; set; }

        public override string TableName
        {
            get
            {
                return "HeartRate";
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
                return KeyAbstractionType.HeartRate;
            }
        }

        /// <summary>
        /// Names here pair by position with the values in GetSpecificValuesToStore, so a new column
        /// must be added to both lists at the same place.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new[]
                {
                    "Pulse",
                    MeasureTimeColumn
                });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine)
                .Concat(new object[]
                {
                    Pulse,
                    MeasureTime
                });
        }

        protected override HeartRate InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // These column names must match the names stored above; only MeasureTime shares a
            // constant, while "Pulse" is repeated as a literal.
            Pulse = DataReaderExtensions2.GetInt(reader, "Pulse");
            MeasureTime = DataReaderExtensions2.GetDateTime(reader, MeasureTimeColumn);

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
