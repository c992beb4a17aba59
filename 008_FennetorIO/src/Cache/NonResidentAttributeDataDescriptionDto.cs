/*
 * Maps one non-resident attribute size record to a database row, and lazily loads its data runs
 * and owning file attribute from the cache database. Lazy loads work only after InitializeByReader
 * has received FileInfoDtoParams; before that there is no database and they return null. Save
 * writes this row first, then gives each pending run this record's Id as ParentId and inserts the
 * runs in the same transaction.
 */
using EvidenceCenter.Database.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO.Handles;

namespace Fennetor.IO.Cache
{
    public sealed class NonResidentAttributeDataDescriptionDto : INonResidentAttributeDataDescription, IDbRecord, IRecordInitializer<NonResidentAttributeDataDescriptionDto>
    {
        public const string CompressedSizeFieldName = "CompressedSize";
        public const string InitializedSizeFieldName = "InitializedSize";
        public const string AllocatedSizeFieldName = "AllocatedSize";
        public const string SkipLengthFieldName = "SkipLength";
        public const string AttrIdFieldName = "AttrId";

        /// <summary>
        /// Column order here must match the value order in GetValuesToStore, since the two lists
        /// are paired when storing.
        /// </summary>
        private static readonly string[] Fields =
        {
            CompressedSizeFieldName,
            InitializedSizeFieldName,
            AllocatedSizeFieldName,
            SkipLengthFieldName,
            AttrIdFieldName
        };
        
        public uint CompressedSize { get; set; }
        public long InitializedSize { get; set; }
        public long AllocatedSize { get; set; }
        public uint SkipLength { get; set; }

        private FileInfoDtoParams _fileInfoDtoParams;

        public IReadOnlyList<IDataRun> Run
        {
            get
            {
                // Selects DataRunDto rows whose ParentId equals this Id. With no database the
                // result is null and is not cached, so a later call queries again.
                return _run ??= Db?.ModelHelper.EnumerateByQuery<DataRunDto>(Db.SqlExpression.Equal("ParentId", Id, null), null).ToList();
            }
            // Assignments are ignored; runs come only from the constructor or the query above.
            set { }
        }
        private IReadOnlyList<DataRunDto> _run;

        internal FileAttributeDto Attribute
        {
            // Looks up the owning attribute by AttrId; a value set through the setter is used
            // instead of the lookup.
            get { return _attribute ??= Db?.ModelHelper.FindById<FileAttributeDto>(AttrId, _fileInfoDtoParams); }
            set { _attribute = value; }
        }
        private FileAttributeDto _attribute;

        /// <summary>
        /// Filled from the reader, or from Attribute.Id during Save.
        /// </summary>
        private int AttrId { get; set; }
        public int Id { get; set; }

        private readonly string _tableName = "NonResidentAttributeDataDescription";

        public NonResidentAttributeDataDescriptionDto()
        {
        }

        /// <summary>
        /// CompressedSize stays 0 and no params are set, so Run returns exactly the given list.
        /// </summary>
        public NonResidentAttributeDataDescriptionDto(long initializedSize, long allocatedSize, List<DataRunDto> notStoredRuns, uint skipLength)
        {
            InitializedSize = initializedSize;
            AllocatedSize = allocatedSize;
            _run = notStoredRuns;
            SkipLength = skipLength;
        }

        /// <summary>
        /// Stays null until InitializeByReader supplies FileInfoDtoParams, which turns off every
        /// lazy load.
        /// </summary>
        private FsDatabaseInstance Db => _fileInfoDtoParams == null
            ? null
            : FileSystemCacheHelper.GetDbInstance(_fileInfoDtoParams.FileSystem);

        #region IDataPortableObject implimentation
        public string TableName => _tableName;
        public string SliceCriterion => $"Id = @Id";
        public string IdNameQualified => $"{TableName}.Id";

        /// <summary>
        /// Loading includes Id, but storing leaves it out of the written columns.
        /// </summary>
        public IList<string> GetFieldsToLoad(EvidenceCenter.Database.DbEngine dbEngine) =>
            Fields.Append(nameof(Id)).ToList();
        
        public IList<string> GetFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine) =>
            Fields;

        public IList<object> GetValuesToStore(EvidenceCenter.Database.DbEngine dbEngine) =>
            new object[]
            {
                CompressedSize,
                InitializedSize,
                AllocatedSize,
                SkipLength,
                AttrId,
            };
        
        public NonResidentAttributeDataDescriptionDto InitializeByReader(
            EvidenceCenter.Database.DbEngine dbEngine,
            IDataReader reader,
            object additionalArg)
        {
            Id = DataReaderExtensions.GetInt32(reader, nameof(Id));
            AttrId = DataReaderExtensions.GetInt32(reader, AttrIdFieldName);
            // The cast reinterprets the 32 bits, so a stored -1 reads back as 4294967295.
            CompressedSize = (uint) DataReaderExtensions.GetInt32(reader, CompressedSizeFieldName);
            InitializedSize = DataReaderExtensions.GetInt64(reader, InitializedSizeFieldName);
            AllocatedSize = DataReaderExtensions.GetInt64(reader, AllocatedSizeFieldName);
            SkipLength = (uint) DataReaderExtensions.GetInt32(reader, SkipLengthFieldName);
            // Any other argument type gives null here, leaving the lazy properties unable to load.
            _fileInfoDtoParams = additionalArg as FileInfoDtoParams;

            return this;
        }

        public void Save(FsDatabaseInstance db, IDbTransaction dbTransaction)
        {
            // Attribute must be set or loadable; if it is null, this line throws
            // NullReferenceException.
            AttrId = Attribute.Id;
            
            // The parent row goes in before the runs so they can point to this Id.
            db.ModelHelper.InsertEnumerableInTransaction(dbTransaction, new[] { this });
            
            // Only runs that were supplied or already loaded are written; an untouched record
            // stores no runs.
            if (_run != null)
            {
                foreach (var dataRun in _run)
                {
                    dataRun.ParentId = Id;
                }
                db.ModelHelper.InsertEnumerableInTransaction(dbTransaction, _run);
            }
        }
        #endregion
    }
}
