using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel
{
    /// <summary>
    /// Base for records that describe one file or folder; the type parameter is the concrete record
    /// type, so the loader can return the derived record itself.
    /// </summary>
    public abstract class FileSystemEntryBasedItemBase<T> : ArtifactModelBase<T>, IFileSystemEntryBasedItem, IProfileItemKeyAbstraction, IOrderedItem, IStorageEntry, IAuditable, IKeyAbstraction
        where T : FileSystemEntryBasedItemBase<T>, new()
    {
        private int partitionId;
        /// <summary>
        /// Id of partition on which this file system entry is located.
        /// </summary>
        public int PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        private long fileLogicalSize;
        /// <summary>
        /// Gets or sets the File Logic Size.
        /// </summary>
        public long Size
        {
            get { return fileLogicalSize; }
            set { fileLogicalSize = value; }
        }

        private string fileSystemPath;
        /// <summary>
        /// Gets or sets full path to file/directory in file system (e.g. "/Android/data/com.android.chrome/cache/v123").
        /// </summary>
        public string FullPath
        {
            get { return fileSystemPath; }
            set { fileSystemPath = value; }
        }

        private DateTime fileSystemCreateDateTimeUtc;
        /// <summary>
        /// Gets or sets UTC date/time of creation this entry in file system.
        /// </summary>
        public DateTime CreationTimeUtc
        {
            get { return fileSystemCreateDateTimeUtc; }
            set { fileSystemCreateDateTimeUtc = value; }
        }

        private DateTime fileSystemDeletionDateTimeUtc;
        /// <summary>
        /// Gets or sets UTC date/time of removal this entry in file system.
        /// </summary>
        public DateTime DeletionTimeUtc
        {
            get { return fileSystemDeletionDateTimeUtc; }
            set { fileSystemDeletionDateTimeUtc = value; }
        }

        private DateTime fileSystemLastAccessDateTimeUtc;
        /// <summary>
        /// Gets or sets UTC date/time of last access to this entry in file system.
        /// </summary>
        public DateTime LastAccessTimeUtc
        {
            get { return fileSystemLastAccessDateTimeUtc; }
            set { fileSystemLastAccessDateTimeUtc = value; }
        }

        private DateTime fileSystemLastModifiedDateTimeUtc;
        /// <summary>
        /// Gets or sets UTC date/time of last modification of this entry in file system.
        /// </summary>
        public DateTime ModificationTimeUtc
        {
            get { return fileSystemLastModifiedDateTimeUtc; }
            set { fileSystemLastModifiedDateTimeUtc = value; }
        }

        /// <summary>
        /// The column names here pair up by position with the values in GetSpecificValuesToStore,
        /// so both lists must keep the same order and length. The property FullPath is stored in
        /// the column "Path".
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(
                new string[] { "Path", "Size", "PartitionId", "CreationTimeUtc", "DeletionTimeUtc", "LastAccessTimeUtc", "ModificationTimeUtc" });
        }

        /// <summary>
        /// Same order as GetSpecificFieldsToStore: Path, Size, PartitionId, then creation,
        /// deletion, last access and modification times. Reordering one list without the other
        /// writes values into the wrong columns.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(
                new object[] { FullPath, Size, PartitionId, CreationTimeUtc, DeletionTimeUtc, LastAccessTimeUtc, ModificationTimeUtc });
        }

        /// <summary>
        /// This class's columns are read first and the base fields last, and the base result is
        /// returned. Times are read with GetDateTimeUtc, as the scan result reads its match time.
        /// </summary>
        protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Size = DataReaderExtensions2.GetLong(reader, "Size");
            PartitionId = DataReaderExtensions2.GetInt(reader, "PartitionId");
            FullPath = DataReaderExtensions2.GetString(reader, "Path");
            CreationTimeUtc = DataReaderExtensions2.GetDateTimeUtc(reader, "CreationTimeUtc");
            DeletionTimeUtc = DataReaderExtensions2.GetDateTimeUtc(reader, "DeletionTimeUtc");
            LastAccessTimeUtc = DataReaderExtensions2.GetDateTimeUtc(reader, "LastAccessTimeUtc");
            ModificationTimeUtc = DataReaderExtensions2.GetDateTimeUtc(reader, "ModificationTimeUtc");

            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        #region - IOrderedItem -

        /// <summary>
        /// The keyed-item members do not read the fields here; they forward to the record's
        /// identity and parent-reference implementations, so the partition id they return may
        /// differ from the PartitionId property.
        /// </summary>
        int IOrderedItem.GetProfileId() => this.GetProfileId();

        void IOrderedItem.SetProfileId(int profileId) => this.SetProfileId(profileId);

        int IOrderedItem.GetDiskId() => this.GetDiskId();

        void IOrderedItem.SetDiskId(int partitionId)
            => this.SetDiskId(partitionId);

        #endregion
    }
}
