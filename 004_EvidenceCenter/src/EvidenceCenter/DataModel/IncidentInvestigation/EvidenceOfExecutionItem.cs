/*
 * Maps one evidence-of-execution record to and from a row of the EvidenceOfExecution table. A
 * record is built from a parsed source, either an event log entry, a prefetch file or any other
 * parsed item, or it is loaded back from a data reader through the ORM path. The private
 * constructor copies the shared identity first: item id, key abstraction type, disk id, profile
 * id, sub type and deleted flag. The public constructors then fill in the fields that belong to
 * their source. GetSpecificFieldsToStore and GetSpecificValuesToStore give the column names and
 * values for saving, and InitializeSpecificByReader reads the same columns back by name.
 */
namespace EvidenceCenter.DataModel.IncidentInvestigation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using EvidenceCenter.Base;
    using EvidenceCenter.Base.Registry;
    using EvidenceCenter.Database;
    using EvidenceCenter.DataModel.Registry;

    /// <summary>
    /// The row from the table.
    /// </summary>
    public sealed class EvidenceOfExecutionItem : ArtifactModelBase<EvidenceOfExecutionItem>, IEvidenceOfExecutionItem, IKeyAbstractionWithReferenceItem, IDbRecord, IDatabaseItem2, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IAttachmentHolder
    {
        /// <summary>
        /// These names are used both when storing and when reading by name, so renaming a constant
        /// changes the database column on both paths at once.
        /// </summary>
        public const string ItemIdColumn = "ItemId";
        public const string ItemTypeColumn = "ItemType";
        public const string SecurityIdColumn = "SecurityID";
        public const string AccountNameColumn = "AccountName";
        public const string AccountDomainColumn = "AccountDomain";
        public const string LogonIdColumn = "LogonID";
        public const string ServiceNameColumn = "ServiceName";
        public const string ServiceStartTypeColumn = "ServiceStartType";
        public const string ServiceAccountColumn = "ServiceAccount";
        public const string FailureReasonColumn = "FailureReason";
        public const string ReturnCodeColumn = "ReturnCode";
        public const string DateColumn = "Date";
        public const string ProgramIdColumn = "ProgramId";
        public const string FileIdColumn = "FileId";
        public const string VersionColumn = "Version";
        public const string ProductNameColumn = "ProductName";
        public const string PublisherColumn = "Publisher";
        public const string FileHandleColumn = "FileHandle";
        public const string DataSourceTypeColumn = "DataSourceType";
        public const string NumberOfExecutionsColumn = "NumberOfExecutions";
        public const string LowerCaseLongPathColumn = "LowerCaseLongPath";
        public const string LongPathHashColumn = "LongPathHash";
        public const string Sha1Column = "Sha1";
        public const string OSComponentColumn = "OSComponent";
        public const string LinkDateColumn = "LinkDate";
        public const string FileExtensionColumn = "FileExtension";
        public const string SizeColumn = "Size";
        public const string BinFileVersionColumn = "BinFileVersion";

        /// <summary>
        /// Execution is kept only when the parameterless ORM constructor runs; every other
        /// constructor passes through the private one, which overwrites this readonly field.
        /// </summary>
        private readonly IncidentInvestigationType subType = IncidentInvestigationType.Execution;

        private int itemId;
        private string securityID;
        private string accountName;
        private string accountDomain;
        private string logonID;
        private string serviceName;
        private string serviceStartType;
        private string serviceAccount;
        private string programId;
        private string fileId;
        private string fileExtension;
        private string version;
        private string productName;
        private string publisher;
        private string path;
        private string failureReason;
        private int? returnCode;
        private DateTime? date;
        /// <summary>
        /// Set to Type3 by the event log constructor and to Type6 by the prefetch constructor;
        /// other sources leave the enum default until a stored row is read.
        /// </summary>
        private global::ItemType dataSourceType;
        private int numberOfExecutions;
        private KeyAbstractionType itemType;
        private string sha1;
        private string lowerCaseLongPath;
        private string longPathHash;
        private bool? isOSComponent;
        private DateTime? linkDate;
        private long size;
        private string binFileVersion;

        /// <summary>
        /// Used only by ORM
        /// </summary>
        [Obsolete("Used only by ORM")]
        public EvidenceOfExecutionItem()
            : base()
        {
        }

        /// <summary>
        /// The private constructor runs first, so the identity fields are already set before these
        /// event-specific values overwrite or add to them.
        /// </summary>
        public EvidenceOfExecutionItem(IEventLogEntry parsed, IncidentInvestigationType subType)
            : this((IKeyAbstraction)parsed, subType)
        {
            this.SecurityID = parsed.UserSid;
            this.AccountName = parsed.ComputerName;

            this.ServiceName = parsed.SourceName;
            // An empty string is stored here rather than null for event log rows.
            this.ServiceStartType = string.Empty;
            // For event log rows, FailureReason carries the entry's Strings value and ServiceName
            // carries its SourceName, so these columns hold different data depending on which
            // constructor built the record.
            this.FailureReason = parsed.Strings;
            this.Date = parsed.WrittenTimeUtc;
            this.DataSourceType = global::ItemType.Type3;
        }

        /// <summary>
        /// The sub type is always ExecutionPrefetch here, whatever the caller wants, and the
        /// prefetch source must also be an IDbFile or the casts below throw InvalidCastException.
        /// </summary>
        public EvidenceOfExecutionItem(IPrefetchFile parsed) : this((IKeyAbstraction)parsed, IncidentInvestigationType.ExecutionPrefetch)
        {
            this.ServiceName = ((IDbFile)parsed).FileName;
            this.NumberOfExecutions = parsed.RunCount;
            this.Date = ((IDbFile)parsed).FileAccessTime;
            // For prefetch rows, FailureReason carries the referenced file names and Date carries
            // the file access time.
            this.FailureReason = parsed.ReferencedFileNames;

            this.DataSourceType = global::ItemType.Type6;
        }

        /// <summary>
        /// Adds no fields of its own, so only the shared identity columns are filled; the sub type
        /// defaults to Execution.
        /// </summary>
        public EvidenceOfExecutionItem(IItemBase parsed, IncidentInvestigationType subType = IncidentInvestigationType.Execution)
            : this((IKeyAbstraction)parsed, subType)
        {
        }

        /// <summary>
        /// Every source must also implement IOrderedItem and IArtifactRecord2; otherwise the casts
        /// throw InvalidCastException before the record exists.
        /// </summary>
        private EvidenceOfExecutionItem(IKeyAbstraction parsed, IncidentInvestigationType subType)
            : base()
        {
            // Caching the source first means KeyAbstraction returns this object directly and never
            // needs the catalog lookup for a record built in memory.
            this.item = parsed;

            this.ItemId = parsed.Id;
            this.ItemType = parsed.KeyAbstractionType;
            this.SetDiskId(((IOrderedItem)parsed).GetDiskId());
            this.ItemProfileId = ((IOrderedItem)parsed).GetProfileId();
            this.subType = subType;
            this.IsDeleted = ((IArtifactRecord2)parsed).IsDeleted;
        }

        /// <inheritdoc/>
        public IncidentInvestigationType SubType => this.subType;

        /// <summary>
        /// A record from the ORM constructor that has no item id loaded yet has ItemId 0, so it
        /// reports no related objects.
        /// </summary>
        public bool HasRelatedObjects => this.ItemId > 0;

        /// <summary>
        /// Yields exactly one element. Enumerating it reads KeyAbstraction, which for a record
        /// loaded from the database builds the object through the feature catalog on first access.
        /// </summary>
        public IEnumerable<IKeyAbstraction> RelatedObjects
        {
            get
            {
                yield return this.KeyAbstraction;
            }
        }

        /// <summary>
        /// The disk id lives in the DiskBackedEntity base storage, so it is read through GetDiskId and
        /// written through SetDiskId rather than a field here.
        /// </summary>
        int IOrderedItem.GetDiskId() => this.GetDiskId();

        void IOrderedItem.SetDiskId(int value) => this.SetDiskId(value);

        /// <summary>
        /// ItemProfileId calls the class's own GetProfileId, not this explicit interface member,
        /// which cannot be reached through this, so the two do not recurse into each other.
        /// </summary>
        int IOrderedItem.GetProfileId() => this.ItemProfileId;

        void IOrderedItem.SetProfileId(int value) => this.ItemProfileId = value;

        public override string TableName => "EvidenceOfExecution";

        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        /// <summary>
        /// This is the type of the evidence record itself and is always Other; the type of the
        /// source item is kept separately in ItemType.
        /// </summary>
        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.Other; }
        }

        /// <summary>
        /// The names are appended after the base columns in the same order as the values in
        /// GetSpecificValuesToStore, one value per name (29 in each list). Adding, removing or
        /// reordering a column must be done in both lists at the same place.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new string[]
                {
                    ItemIdColumn, ItemTypeColumn, SecurityIdColumn, AccountNameColumn, AccountDomainColumn, LogonIdColumn, ServiceNameColumn, ServiceStartTypeColumn, ServiceAccountColumn, FailureReasonColumn, ReturnCodeColumn, DateColumn, ProgramIdColumn, FileIdColumn, VersionColumn, ProductNameColumn, PublisherColumn, FileHandleColumn, DataSourceTypeColumn, NumberOfExecutionsColumn, LowerCaseLongPathColumn, LongPathHashColumn, OSComponentColumn, LinkDateColumn, SizeColumn, BinFileVersionColumn, FileExtensionColumn, "ItemProfileId", Sha1Column
                });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // Keep this list parallel to GetSpecificFieldsToStore; a value placed at the wrong
            // index would be saved under the neighbouring column name.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                 this.ItemId,
                 this.ItemType,
                 this.SecurityID,
                 this.AccountName,
                 this.AccountDomain,
                 this.LogonID,
                 this.ServiceName,
                 this.ServiceStartType,
                 this.ServiceAccount,
                 this.FailureReason,
                 this.ReturnCode,
                 this.Date,
                 this.ProgramId,
                 this.FileId,
                 this.Version,
                 this.ProductName,
                 this.Publisher,
                 this.FileHandle,
                 this.DataSourceType,
                 this.NumberOfExecutions,
                 this.LowerCaseLongPath,
                 this.LongPathHash,
 (this.OSComponent == true ? 1 : 0),
                 this.LinkDate,
                 (int)this.Size,
                 this.BinFileVersion,
                 this.FileExtension,
                 this.ItemProfileId,
                 this.Sha1
            });
        }

        /// <summary>
        /// Gets or sets item ID.
        /// </summary>
        public int ItemId
        {
            get { return this.itemId; }
            set { this.itemId = value; }
        }

        /// <summary>
        /// Gets or sets security identifier.
        /// </summary>
        public string SecurityID
        {
            get { return this.securityID; }
            set { this.securityID = value; }
        }

        /// <summary>
        /// Gets or sets account name.
        /// </summary>
        public string AccountName
        {
            get { return this.accountName; }
            set { this.accountName = value; }
        }

        public string AccountDomain
        {
            get { return this.accountDomain; }
            set { this.accountDomain = value; }
        }

        public string LogonID
        {
            get { return this.logonID; }
            set { this.logonID = value; }
        }

        public string ServiceName
        {
            get { return this.serviceName; }
            set { this.serviceName = value; }
        }

        public string ServiceStartType
        {
            get { return this.serviceStartType; }
            set { this.serviceStartType = value; }
        }

        public string ServiceAccount
        {
            get { return this.serviceAccount; }
            set { this.serviceAccount = value; }
        }

        public string ProgramId
        {
            get { return this.programId; }
            set { this.programId = value; }
        }

        public string FileId
        {
            get { return this.fileId; }
            set { this.fileId = value; }
        }

        public string FileExtension
        {
            get { return this.fileExtension; }
            set { this.fileExtension = value; }
        }

        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        public string ProductName
        {
            get { return this.productName; }
            set { this.productName = value; }
        }

        public string Publisher
        {
            get { return this.publisher; }
            set { this.publisher = value; }
        }

        /// <summary>
        /// Stored and read under the FileHandle column, although the value lives in the field named
        /// path.
        /// </summary>
        public string FileHandle
        {
            get { return this.path; }
            set { this.path = value; }
        }

        public string FailureReason
        {
            get { return this.failureReason; }
            set { this.failureReason = value; }
        }

        public int? ReturnCode
        {
            get { return this.returnCode; }
            set { this.returnCode = value; }
        }

        public DateTime? Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public global::ItemType DataSourceType
        {
            get { return this.dataSourceType; }
            set { this.dataSourceType = value; }
        }

        public int NumberOfExecutions
        {
            get { return this.numberOfExecutions; }
            set { this.numberOfExecutions = value; }
        }

        public string Sha1
        {
            get { return this.sha1; }
            set { this.sha1 = value; }
        }

        public string LowerCaseLongPath
        {
            get { return this.lowerCaseLongPath; }
            set { this.lowerCaseLongPath = value; }
        }

        public string LongPathHash
        {
            get { return this.longPathHash; }
            set { this.longPathHash = value; }
        }

        public bool? OSComponent
        {
            get { return this.isOSComponent; }
            set { this.isOSComponent = value; }
        }

        public DateTime? LinkDate
        {
            get { return this.linkDate; }
            set { this.linkDate = value; }
        }

        public long Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public string BinFileVersion
        {
            get { return this.binFileVersion; }
            set { this.binFileVersion = value; }
        }

        /// <summary>
        /// The setter is private, so the value can change only in the private constructor or when a
        /// row is read.
        /// </summary>
        public KeyAbstractionType ItemType
        {
            get { return this.itemType; }
            private set { this.itemType = value; }
        }

        /// <summary>
        /// Kept in the base profile storage through GetProfileId and SetProfileId rather than in a
        /// field of this class, which is also how the explicit IOrderedItem members reach it.
        /// </summary>
        public int ItemProfileId
        {
            get { return this.GetProfileId(); }
            set { this.SetProfileId(value); }
        }

        /// <summary>
        /// Null for records loaded from the database until KeyAbstraction is first read; it is set
        /// directly by the private constructor.
        /// </summary>
        private IKeyAbstraction item;
        public IKeyAbstraction KeyAbstraction
        {
            // Created once and then cached. The lookup uses ItemType, ItemId and ItemProfileId, so
            // those must already be loaded, because a lookup made with default values would be
            // cached and reused.
            get { return this.item ?? (this.item = AppServices.FeatureCatalog.Create(this.ItemType, this.ItemId, this.ItemProfileId)); }
        }

        /// <summary>
        /// Columns are read by name, so their order here does not need to match the store lists.
        /// The base initializer runs last and supplies the returned instance.
        /// </summary>
        protected override EvidenceOfExecutionItem InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            this.ItemId = DataReaderExtensions2.GetInt(reader, ItemIdColumn);
            // The integer is narrowed to ushort before it becomes the enum, so a stored 5 becomes
            // (ushort)5 and then enum value 5; only the low 16 bits of a larger value survive.
            this.ItemType = (KeyAbstractionType)(ushort)DataReaderExtensions2.GetInt(reader, ItemTypeColumn);
            this.SecurityID = DataReaderExtensions2.GetString(reader, SecurityIdColumn);
            this.AccountName = DataReaderExtensions2.GetString(reader, AccountNameColumn);
            this.AccountDomain = DataReaderExtensions2.GetString(reader, AccountDomainColumn);
            this.LogonID = DataReaderExtensions2.GetString(reader, LogonIdColumn);
            this.ServiceName = DataReaderExtensions2.GetString(reader, ServiceNameColumn);
            this.ServiceStartType = DataReaderExtensions2.GetString(reader, ServiceStartTypeColumn);
            this.ServiceAccount = DataReaderExtensions2.GetString(reader, ServiceAccountColumn);
            this.FailureReason = DataReaderExtensions2.GetString(reader, FailureReasonColumn);
            this.ReturnCode = DataReaderExtensions2.GetNullableInt(reader, ReturnCodeColumn);
            this.Date = DataReaderExtensions2.GetNullableDateTime(reader, DateColumn);
            this.ProgramId = DataReaderExtensions2.GetString(reader, ProgramIdColumn);
            this.FileId = DataReaderExtensions2.GetString(reader, FileIdColumn);
            this.Version = DataReaderExtensions2.GetString(reader, VersionColumn);
            this.ProductName = DataReaderExtensions2.GetString(reader, ProductNameColumn);
            this.Publisher = DataReaderExtensions2.GetString(reader, PublisherColumn);
            this.FileHandle = DataReaderExtensions2.GetString(reader, FileHandleColumn);
            // No range check is made, so a stored number that is not a defined ItemType member
            // still becomes an enum value holding that number.
            this.DataSourceType = (global::ItemType)DataReaderExtensions2.GetInt(reader, DataSourceTypeColumn);
            this.NumberOfExecutions = DataReaderExtensions2.GetInt(reader, NumberOfExecutionsColumn);
            this.Sha1 = DataReaderExtensions2.GetString(reader, Sha1Column);
            this.LowerCaseLongPath = DataReaderExtensions2.GetString(reader, LowerCaseLongPathColumn);
            this.LongPathHash = DataReaderExtensions2.GetString(reader, LongPathHashColumn);
            // Any non-zero value reads as true and zero reads as false, so after loading the flag
            // is never null.
            this.OSComponent = DataReaderExtensions2.GetInt(reader, OSComponentColumn) != 0;
            this.LinkDate = DataReaderExtensions2.GetNullableDateTime(reader, LinkDateColumn);
            // The stored value is read as an int and widened into the long property.
            this.Size = DataReaderExtensions2.GetInt(reader, SizeColumn);
            this.BinFileVersion = DataReaderExtensions2.GetString(reader, BinFileVersionColumn);
            this.FileExtension = DataReaderExtensions2.GetString(reader, FileExtensionColumn);

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
    }
}
