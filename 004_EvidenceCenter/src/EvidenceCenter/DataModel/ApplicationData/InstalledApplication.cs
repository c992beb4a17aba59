/*
 * Maps an installed-application record (name, title, account, UTC time and version) to and from
 * the "InstalledApplication" table in the Main database group. When storing, it appends five
 * column names and five values to the base class's lists in matching order. When loading, it reads
 * the same columns by name from a data reader and then returns what the base initializer returns.
 * A static helper builds sort keys on TimeUtc under a parent key, and explicit IOrderedItem
 * members forward profile and disk ids to the class's own accessors.
 */
namespace EvidenceCenter.DataModel.ApplicationData

{

    using EvidenceCenter.Base;

    using EvidenceCenter.Database;

    using System;

    using System.Collections.Generic;

    using System.Data;

    using System.Linq;

    using System.Security;

    

    public sealed class InstalledApplication : 

        ArtifactModelBase<InstalledApplication>, 

        IInstalledApplication,

        IProfileItemKeyAbstraction,

        IOrderedItem,

        IArtifactRecord2,

        IRebuildable,

        IKeyAbstraction

    {

        /// <summary>
        /// Read by the reader code, while GetKeysByTimeUtc spells the same "TimeUtc" as a literal,
        /// so renaming the column means changing both.
        /// </summary>
        public const System.String TimeUtcColumn = "TimeUtc";

        

        private System.String _name;

        private System.String _title;

        private System.String _account;

        private System.DateTime _timeUtc;

        private System.String _version;

        

        /// <summary>
        /// Marked NonSerialized and absent from the stored field lists, so neither serialization
        /// nor the table keeps its value.
        /// </summary>
        [System.NonSerialized] internal System.String transientTag;

        public System.String Name

        {

            set { this._name = value; }

            get { return _name; }

        }

        public System.String Title

        {

            set { this._title = value; }

            get { return _title; }

        }

        public System.String Account

        {

            set { this._account = value; }

            get { return _account; }

        }

        public System.DateTime TimeUtc

        {

            set { this._timeUtc = value; }

            get { return _timeUtc; }

        }

        public System.String Version

        {

            set { this._version = value; }

            get { return _version; }

        }

        public override System.String TableName

        {

            get

            {

                return "InstalledApplication";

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

                return KeyAbstractionType.FeatureExtraction;

            }

        }

        

        protected override System.Collections.Generic.IEnumerable<System.String> GetSpecificFieldsToStore(DbEngine dbEngine)

        {

            // Names pair with GetSpecificValuesToStore by position, so both arrays must keep the
            // order Title, Name, Account, TimeUtc, Version or values land in the wrong columns.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new String[] { "Title", "Name", "Account", "TimeUtc", "Version" });

        }

        protected override System.Collections.Generic.IEnumerable<System.Object> GetSpecificValuesToStore(DbEngine dbEngine)

        {

            return base.GetSpecificValuesToStore(dbEngine).Concat(new Object[] { Title, Name, Account, TimeUtc, Version });

        }

        protected override InstalledApplication InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, System.Object additionalArg)

        {

            // Columns are read by name, so this order need not match the stored order, and the
            // subclass fields are set before the base initializer runs.
            this.TimeUtc = DataReaderExtensions2.GetDateTime(reader, TimeUtcColumn);

            this.Name = DataReaderExtensions2.GetString(reader, "Name");

            this.Title = DataReaderExtensions2.GetString(reader, "Title");

            this.Account = DataReaderExtensions2.GetString(reader, "Account");

            this.Version = DataReaderExtensions2.GetString(reader, "Version");

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);

        }

        public static SortKey[] GetKeysByTimeUtc(SortKey parentKey)

        {

            // Orders rows by TimeUtc beneath the given parent key.
            return SortKey.FromNames(parentKey, new String[] { "TimeUtc" }, null);

        }

        public InstalledApplication()

        {

        }

        /// <summary>
        /// Explicit implementations cannot be called through this without a cast, so these calls
        /// resolve to the class's non-interface members and do not recurse.
        /// </summary>
        Int32 IOrderedItem.GetProfileId()

        {

            return this.GetProfileId();

        }

        void IOrderedItem.SetProfileId(Int32 value)

        {

            this.SetProfileId(value);

        }

        Int32 IOrderedItem.GetDiskId()

        {

            return this.GetDiskId();

        }

        void IOrderedItem.SetDiskId(Int32 value)

        {

            this.SetDiskId(value);

        }

    }

}
