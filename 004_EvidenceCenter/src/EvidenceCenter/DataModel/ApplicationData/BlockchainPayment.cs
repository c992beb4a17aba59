/*
 * Models a blockchain payment stored in the shared Payment table. It adds sender and recipient
 * identifiers, an operation hash and two timestamps to the fields PaymentBase persists. On save,
 * the base column and value lists are each extended by five positionally matched entries. On load,
 * InitializeSpecificByReader reads these columns by name and then passes the reader to the base to
 * fill the common fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>
    /// Passes itself as T, so base methods such as InitializeSpecificByReader return
    /// BlockchainPayment, and it must keep a public parameterless constructor to satisfy the new()
    /// constraint.
    /// </summary>
    public sealed class BlockchainPayment : PaymentBase<BlockchainPayment>, IBlockchainPayment, IOrderedItem
    {
        public const string FromUinColumn = "FromUin";
        public const string ToUinColumn = "ToUin";
        public const string OperationIdColumn = "OperationId";
        public const string TimeUtcColumn = "TimeUtc";
        public const string TimeLocalColumn = "TimeLocal";

        [NonSerialized]
        internal string cache;

        private string _hash;
        public string Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }
        private DateTime _timeUtc;
        public DateTime TimeUtc
        {
            get { return _timeUtc; }
            set { _timeUtc = value; }
        }
        private DateTime _timeLocal;
        public DateTime TimeLocal
        {
            get { return _timeLocal; }
            set { _timeLocal = value; }
        }
        /// <summary>
        /// Has no field of its own: reading or writing Block reads or writes the base Name, so its
        /// value is persisted in the Name column.
        /// </summary>
        public string Block
        {
            get { return Name; }
            set { Name = value; }
        }

        private string _sender;
        public override string Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        private string _recipient;
        public override string Recipient
        {
            get { return _recipient; }
            set { _recipient = value; }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.BlockchainPayment; }
        }

        /// <summary>
        /// This value is written to ArtifactTypeId on save. The base slice criterion also uses it
        /// to keep only blockchain rows from the shared Payment table.
        /// </summary>
        protected override ArtifactKind ArtifactType
        {
            get { return ArtifactKind.BlockchainPayment; }
        }

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // These go after the base columns, and each name pairs by index with the value at the
            // same position in GetSpecificValuesToStore, so reordering one list alone stores
            // values under the wrong columns.
            return base.GetSpecificFieldsToStore(dbEngine).Concat
            (
                new[]
                {
                    FromUinColumn,      // 0
                    ToUinColumn,        // 1
                    OperationIdColumn,  // 2
                    TimeUtcColumn,      // 3
                    TimeLocalColumn     // 4
                }
            );
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // Hash goes to OperationId, and Sender and Recipient go to FromUin and ToUin.
            return base.GetSpecificValuesToStore(dbEngine).Concat
            (
                new object[]
                {
                    Sender,             // 0
                    Recipient,          // 1
                    Hash,               // 2
                    TimeUtc,            // 3
                    TimeLocal           // 4
                }
            );
        }

        [Obsolete("Used only by ORM")]
        public BlockchainPayment() { }

        /// <summary>
        /// Needs a non-null profile, because the base constructor reads profile.DiskId.
        /// </summary>
        public BlockchainPayment(IProfile profile, string sender, string recipient) : base(profile, string.Empty, string.Empty, sender, recipient)
        {
        }

        public BlockchainPayment(IProfile profile, string name, string sender, string recipient) : base(profile, name, string.Empty, sender, recipient)
        {
        }

        protected override BlockchainPayment InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg)
        {
            // Columns are read by name, so this order need not follow the store lists.
            Sender = DataReaderExtensions2.GetString(reader, FromUinColumn);
            Recipient = DataReaderExtensions2.GetString(reader, ToUinColumn);
            Hash = DataReaderExtensions2.GetString(reader, OperationIdColumn);
            TimeUtc = DataReaderExtensions2.GetDateTime(reader, TimeUtcColumn);
            TimeLocal = DataReaderExtensions2.GetDateTime(reader, TimeLocalColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        #region ORM

        public static SortKey[] LoadWithTimestamps(SortKey baseKey)
        {
            return SortKey.FromNames(baseKey, new[] { TimeUtcColumn, TimeLocalColumn }, null);
        }

        /// <summary>
        /// Explicit IOrderedItem members only forward to the id accessors reachable on this
        /// instance.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int diskId)
        {
            this.SetProfileId(diskId);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int diskId)
        {
            this.SetDiskId(diskId);
        }

        #endregion
    }
}
