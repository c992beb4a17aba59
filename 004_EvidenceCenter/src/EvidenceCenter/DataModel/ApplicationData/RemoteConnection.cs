/*
 * Stores one remote connection record (connecting and target computer, user, start and end times,
 * optional duration, connection kind and source kind) and optionally links it to a profile item by
 * id and type. The linking constructor copies the item's id, type, profile id and deleted flag.
 * For the database, the record appends its own column names and values to the base lists in
 * matching order, and reads them back from a data reader. The linked item is exposed through
 * KeyAbstraction and RelatedObjects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.ApplicationData
{
    public sealed class RemoteConnection : ArtifactModelBase<RemoteConnection>, IRemoteConnection, IKeyAbstractionWithReferenceItem, IDbRecord, IDatabaseItem2, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IAttachmentHolder
    {
        /// <summary>
        /// Each column name is used twice, once in the store list and once by the reader, so
        /// renaming one here changes both the write and the read.
        /// </summary>
        public const string ItemIdColumn = "ItemId";
        public const string ItemTypeColumn = "ItemType";
        public const string RemoteConnectIdColumn = "RemoteConnectID";
        public const string ConnectCompColumn = "ConnectComp";
        public const string TargetCompColumn = "TargetComp";
        public const string DateStartColumn = "DateStart";
        public const string DateEndColumn = "DateEnd";
        public const string DurationColumn = "Duration";
        public const string UserNameColumn = "UserName";
        public const string ConnectionTypeColumn = "ConnectionType";
        public const string ConnectionUniqueIdColumn = "ConnectionUniqueID";
        public const string RemoteConnectionSourceTypeColumn = "RemoteConnectionSourceType";

        private int _Item_Id;
        private KeyAbstractionType _Item_Type;
        private int _Item_Profile_Id;
        private string _RemoteConnect_ID;
        private string _Connect_Comp;
        private string _Target_Comp;
        private DateTime _Date_Start;
        private DateTime _Date_End;
        private int? _Duration;
        private string _User_Name;
        private Verbosity _Connection_Type;
        private string _Connection_Unique_ID;
        private ResultKind _RemoteConnection_Source_Type;

        /// <summary>
        /// Holds the linked item, either the one passed to the constructor or one built on first
        /// access to KeyAbstraction; it is not cleared when ItemId or ItemType change later.
        /// </summary>
        private IKeyAbstraction _KeyAbstractionCache;

        [Obsolete("Used only by ORM")]
        public RemoteConnection()
        {
        }

        public RemoteConnection(IProfileItemKeyAbstraction profileItem)
        {
            _KeyAbstractionCache = profileItem;
            ItemId = profileItem.Id;
            ItemType = profileItem.KeyAbstractionType;
            // The assignment expression stores the profile id in ItemProfileId and passes the same
            // value to SetProfileId, so both copies start equal.
            this.SetProfileId(ItemProfileId = ((IOrderedItem)profileItem).GetProfileId());
            IsDeleted = ((IArtifactRecord2)profileItem).IsDeleted;
        }

        /// <summary>
        /// These explicit members forward the ordering interface to the GetProfileId, SetProfileId,
        /// GetDiskId and SetDiskId calls available on this instance.
        /// </summary>
        int IOrderedItem.GetProfileId() { return this.GetProfileId(); }
        void IOrderedItem.SetProfileId(int value) { this.SetProfileId(value); }
        int IOrderedItem.GetDiskId() { return this.GetDiskId(); }
        void IOrderedItem.SetDiskId(int value) { this.SetDiskId(value); }

        public int ItemId { get => _Item_Id; set => _Item_Id = value; }
        /// <summary>
        /// The setter is private, so only the constructor and the reader change the linked type.
        /// </summary>
        public KeyAbstractionType ItemType { get => _Item_Type; private set => _Item_Type = value; }
        public int ItemProfileId
        {
            get => _Item_Profile_Id;
            set => _Item_Profile_Id = value;
        }

        public string RemoteConnectID { get => _RemoteConnect_ID; set => _RemoteConnect_ID = value; }

        public string ConnectComp { get => _Connect_Comp; set => _Connect_Comp = value; }

        public string TargetComp { get => _Target_Comp; set => _Target_Comp = value; }

        public DateTime DateStart { get => _Date_Start; set => _Date_Start = value; }

        public DateTime DateEnd { get => _Date_End; set => _Date_End = value; }

        public int? Duration { get => _Duration; set => _Duration = value; }

        public string UserName { get => _User_Name; set => _User_Name = value; }

        public Verbosity ConnectionType { get => _Connection_Type; set => _Connection_Type = value; }

        public string ConnectionUniqueID { get => _Connection_Unique_ID; set => _Connection_Unique_ID = value; }

        public ResultKind RemoteConnectionSourceType { get => _RemoteConnection_Source_Type; set => _RemoteConnection_Source_Type = value; }

        /// <summary>
        /// Builds the key abstraction from ItemType, ItemId and ItemProfileId at most once, when no
        /// cache exists, for example on records loaded through the reader. Later calls return the
        /// cached object.
        /// </summary>
        public IKeyAbstraction KeyAbstraction => _KeyAbstractionCache ?? (_KeyAbstractionCache 
            = AppServices.FeatureCatalog.Create(ItemType, ItemId, ItemProfileId));

        public bool HasRelatedObjects => ItemId > 0;
        /// <summary>
        /// Yields at most one object, the linked item, and only when ItemId is positive; an ItemId
        /// of 0 gives an empty sequence, matching HasRelatedObjects.
        /// </summary>
        public IEnumerable<IKeyAbstraction> RelatedObjects
        {
            get
            {
                if (ItemId > 0)
                    yield return KeyAbstraction;
            }
        }

        public override string TableName
        {
            get { return "RemoteConnection"; }
        }

        public override DbGroup DbGroup
        {
            get { return Database.DbGroup.Main; }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.RemoteConnection; }
        }

        /// <summary>
        /// The names here and the values in GetSpecificValuesToStore are paired by position after
        /// the base entries. An added or reordered column must change both lists the same way, or
        /// values land in the wrong columns.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[]
            {
                RemoteConnectIdColumn, ConnectCompColumn, TargetCompColumn, DateStartColumn, DateEndColumn, DurationColumn, UserNameColumn,
                ConnectionTypeColumn, ConnectionUniqueIdColumn, RemoteConnectionSourceTypeColumn, ItemIdColumn, ItemTypeColumn
            });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                RemoteConnectID, ConnectComp, TargetComp, DateStart, DateEnd, Duration, UserName,
                ConnectionType, ConnectionUniqueID, RemoteConnectionSourceType, ItemId, ItemType
            });
        }

        protected override RemoteConnection InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            ItemId = DataReaderExtensions2.GetInt(reader, ItemIdColumn);
            // The stored integer is narrowed to ushort before the enum cast, so only its low 16
            // bits count; 65537 would become 1.
            ItemType = (KeyAbstractionType)(ushort)DataReaderExtensions2.GetInt(reader, ItemTypeColumn);

            RemoteConnectID = DataReaderExtensions2.GetString(reader, RemoteConnectIdColumn);
            ConnectComp = DataReaderExtensions2.GetString(reader, ConnectCompColumn);
            TargetComp = DataReaderExtensions2.GetString(reader, TargetCompColumn);
            DateStart = DataReaderExtensions2.GetDateTime(reader, DateStartColumn);
            DateEnd = DataReaderExtensions2.GetDateTime(reader, DateEndColumn);
            // Duration is the only nullable column here, so a missing value stays null instead of
            // becoming 0.
            Duration = DataReaderExtensions2.GetNullableInt(reader, DurationColumn);
            UserName = DataReaderExtensions2.GetString(reader, UserNameColumn);
            ConnectionType = (Verbosity)DataReaderExtensions2.GetInt(reader, ConnectionTypeColumn);
            ConnectionUniqueID = DataReaderExtensions2.GetString(reader, ConnectionUniqueIdColumn);
            RemoteConnectionSourceType = (ResultKind)DataReaderExtensions2.GetInt(reader, RemoteConnectionSourceTypeColumn);
            // The base reader step runs after the specific columns are set, and ItemProfileId is
            // read only afterwards, so it matches the profile id the instance holds once base
            // initialization has finished.
            var result = base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
            ItemProfileId = GetProfileId();
            return result;
        }
    }
}
