using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace EvidenceCenter.DataModel.SystemFiles
{
    /// <summary>
    /// Model of file link.
    /// </summary>
    public sealed class FileLink : DbFile, IFileLink, IDbFile, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        /// <summary>
        /// Column names stored for this type. The order must match the values in
        /// GetSpecificValuesToStore, because names and values are appended to the base lists and
        /// paired by position. For example, "NetBiosName" is the second name here, so NetBiosName
        /// must be the second value there.
        /// </summary>
        public static readonly string[] StoredFieldNames = new string[8]
        {
            "FileAccessTimeFromDestList",
            "NetBiosName",
            "DriveLabel",
            "VolumeSerialNumber",
            "NewMacAddress",
            "OriginMacAddress",
            "NewBootTime",
            "OriginBootTime"
        };

        private string netBiosName;

        private string driveLabel;

        /// <summary>
        /// Kept as a long so a full unsigned 32-bit serial fits without turning negative.
        /// </summary>
        private long volumeSerialNumber;

        private string newMacAddress;

        private string originMacAddress;

        private DateTime newBootTime;

        private DateTime originBootTime;

        private DateTime fileAccessTimeFromDestList;

        /// <summary>
        /// Scratch text that is never written to or read from the database, since it is not one of
        /// the stored fields.
        /// </summary>
        [NonSerialized]
        internal string ScratchText;

        /// <summary>
        /// NetBiosName of the drive where file extracted from.
        /// </summary>
        public string NetBiosName
        {
            get
            {
                return netBiosName;
            }

            set
            {
                netBiosName = value;
            }
        }

        /// <summary>
        /// Drive label of the drive where file extracted from.
        /// </summary>
        public string DriveLabel
        {
            get
            {
                return driveLabel;
            }

            set
            {
                driveLabel = value;
            }
        }

        /// <summary>
        /// Volume serial number of the drive where file extracted from.
        /// </summary>
        public long VolumeSerialNumber
        {
            get
            {
                return volumeSerialNumber;
            }

            set
            {
                volumeSerialNumber = value;
            }
        }

        /// <summary>
        /// Alternative mac address of the generating machine where file extracted from.
        /// </summary>
        public string NewMacAddress
        {
            get
            {
                return newMacAddress;
            }

            set
            {
                newMacAddress = value;
            }
        }

        /// <summary>
        /// Default mac address of the generating machine where file extracted from.
        /// </summary>
        public string OriginMacAddress
        {
            get
            {
                return originMacAddress;
            }

            set
            {
                originMacAddress = value;
            }
        }

        /// <summary>
        /// Alternative boot time of the machine where file extracted from.
        /// </summary>
        public DateTime NewBootTime
        {
            get
            {
                return newBootTime;
            }

            set
            {
                newBootTime = value;
            }
        }

        /// <summary>
        /// Default boot time of the machine where file extracted from.
        /// </summary>
        public DateTime OriginBootTime
        {
            get
            {
                return originBootTime;
            }

            set
            {
                originBootTime = value;
            }
        }

        /// <summary>
        /// Contains last file access time extracted from DestList.
        /// </summary>
        public DateTime FileAccessTimeFromDestList
        {
            get
            {
                return fileAccessTimeFromDestList;
            }

            set
            {
                fileAccessTimeFromDestList = value;
            }
        }

        /// <summary>
        ///       Keeps abstraction type of DbFile model.
        ///       Abstraction type defines how this model shall be persisted to database.
        /// </summary>
        public override KeyAbstractionType KeyAbstractionType
        {
            // This fixed value tells the persistence layer to treat every instance of this class
            // as a file link record.
            get
            {
                return KeyAbstractionType.FileLink;
            }
        }

        /// <summary>
        /// Collects field|dbfield pairs for database compliance
        /// </summary>
        /// <param name="dbEngine">
        /// Database engine instance which shall be used for gathering fields and dbfields
        /// </param>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            IEnumerable<string> specificFieldsToStore = base.GetSpecificFieldsToStore(dbEngine);
            string[] obj = StoredFieldNames;
            // The base columns come first and these eight follow, so the full list grows by
            // exactly eight names for this type.
            return specificFieldsToStore.Concat(obj);
        }

        /// <summary>
        /// Collects values for database compliance
        /// </summary>
        /// <param name="dbEngine">
        /// Database engine instance which shall be used for gathering database-compliant values
        /// </param>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            IEnumerable<object> specificValuesToStore = base.GetSpecificValuesToStore(dbEngine);
            // The eight values follow the same order as StoredFieldNames, not the order the fields
            // are declared in. Adding, removing or reordering one here without the same change to
            // StoredFieldNames would put a value in the wrong column.
            return specificValuesToStore.Concat(new object[8]
             {
                FileAccessTimeFromDestList,
                NetBiosName,
                DriveLabel,
                VolumeSerialNumber,
                NewMacAddress,
                OriginMacAddress,
                NewBootTime,
                OriginBootTime
             });
        }

        /// <summary>
        ///       TypeId constructor.
        /// </summary>
        public FileLink()
        {
            // The parameterless constructor sets the category directly, so an instance made
            // without a profile is still marked as a system file, like the other two constructors.
            base.DbFileType = ArtifactCategory.SystemFile;
        }

        /// <summary>
        ///       File constructor.
        /// </summary>
        /// <param name="profile">Profile instance.</param>
        /// <param name="fi">
        ///       Virtual filesystem file or directory.
        /// </param>
        public FileLink(IProfile profile, FileInfo fi)
            : base(ArtifactCategory.SystemFile, profile, fi)
        {
        }

        /// <summary>
        ///       Profile constructor.
        /// </summary>
        /// <param name="profile">Profile instance.</param>
        public FileLink(IProfile profile)
            : base(profile, ArtifactCategory.SystemFile)
        {
        }

        /// <summary>
        ///  Initializes instance of DbFile with values from the database row.
        /// </summary>
        protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Each field is read by its column name, so the order of these reads does not matter.
            // The names must still match StoredFieldNames exactly, or a stored value will not come
            // back on load.
            FileAccessTimeFromDestList = DataReaderExtensions2.GetDateTime(reader, "FileAccessTimeFromDestList");
            NetBiosName = DataReaderExtensions2.GetString(reader, "NetBiosName");
            DriveLabel = DataReaderExtensions2.GetString(reader, "DriveLabel");
            VolumeSerialNumber = DataReaderExtensions2.GetLong(reader, "VolumeSerialNumber");
            NewMacAddress = DataReaderExtensions2.GetString(reader, "NewMacAddress");
            OriginMacAddress = DataReaderExtensions2.GetString(reader, "OriginMacAddress");
            NewBootTime = DataReaderExtensions2.GetDateTime(reader, "NewBootTime");
            OriginBootTime = DataReaderExtensions2.GetDateTime(reader, "OriginBootTime");
            // Returns this same instance after filling it, rather than a new object.
            return this;
        }

        /// <summary>
        /// Explicit interface members that forward the record id and parent reference to the DbFile
        /// accessors. Each getter and setter pair goes through the same interface cast, so both
        /// sides read and write the same value.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int value)
        {
            this.SetProfileId(value);
        }

        /// <summary>
        /// The parent reference uses a different interface from the record id above, so the two
        /// values are kept apart.
        /// </summary>
        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int value)
        {
            this.SetDiskId(value);
        }
    }
}
