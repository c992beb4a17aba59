/*
 * Represents one cached file-system entry as a FileInfo whose metadata lives in plain fields,
 * filled either from a live FileInfo, from process information, or from a database row through
 * InitializeByReader. Values go back to the database through GetFieldsToStore and
 * GetValuesToStore, which are matched by position. Metadata getters return the stored fields
 * without touching the disk. Operations that need the real object (OpenRead, Delete, Exists,
 * PhysicalFileLocation, attributes, some hashes) go through Instance, which builds a FileInfo
 * lazily from FullPath, the native addresses and the walk flag. Dispose releases that object, and
 * a later access builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using Fennetor.IO.Ram;
using EvidenceCenter.Database;

namespace Fennetor.IO.Cache
{
    /// <summary>
    ///     DTO for the <see cref="IFileSystemEntry" />
    /// </summary>
    public sealed class FileInfoDto : FileInfo, IDbRecord, IRecordInitializer<FileInfoDto>
    {
        /// <summary>
        /// Column names shared by loading and storing. Their order must match the positional array
        /// in GetValuesToStore entry for entry, so a new column needs an entry at the same index in
        /// both places.
        /// </summary>
        private static readonly string[] FieldsToLoad = {
            "Name", "FullName", "NativeAddr", "NativeParentAddr", "DataOffset", "Size", "CreationTime",
            "LastWriteTime", "LastAccessTime", "LastMetaStatusChange", "MftCreationTime",
            "MftLastWriteTime", "MftLastAccessTime", "MftLastMetaStatusChange", "DeletionTime",
            "BackupTime", "IsDeleted", "AllocationType", "IsFolder", "Md5", "Sha1", "Sha256",
            "NumberOfAlternateDataStreams", "Type", "Pid", "Ppid", "Handles", "Threads", "IsProcessNameSuspicious",
            "MalwareName", "VirusTotalPermanentLink", "IsDuplicate"
        };

        public int Id { get; set; }
        private string _name;
        private long _size;
        private long _dataOffset;
        private FileInfo _fileInfo;
        /// <summary>
        /// Derived from _fileType by testing the combined Deleted and Recycled flags with
        /// EnumExtensions.HasFlag; it is written to the IsDeleted column and never read back.
        /// </summary>
        private bool IsDeleted => EnumExtensions.HasFlag(_fileType, FileAllocationType.Deleted | FileAllocationType.Recycled);
        /// <summary>
        /// Built on first access and cached in _fileInfo, using FullPath, the native addresses and
        /// _fileWalkFlagEnum as they are at that moment. Changing them later has no effect until
        /// Dispose clears the cache.
        /// </summary>
        private FileInfo Instance =>
            _fileInfo ?? (_fileInfo =
                FileInfoModel.CreateBypassInstanceCache(FullPath, NativeAddress, NativeParentAddress, _fileWalkFlagEnum));
        /// <summary>
        /// Assigned only in InitReaderArg; otherwise it keeps the enum's default value.
        /// </summary>
        private FileWalkFlagEnum _fileWalkFlagEnum;
        private FileAllocationType _fileType;
        /// <summary>
        /// Null means unknown; set by the copy constructor argument or by the IsDuplicate column.
        /// </summary>
        private bool? _isDuplicate;
        public override bool? IsDuplicate => _isDuplicate;
        /// <summary>
        /// Hash strings are filled only by InitializeByReader; both constructors leave them null.
        /// </summary>
        private string _sha256;
        private string _sha1;
        private string _md5;
        private int _numberOfAlternateDataStreams;
        private DateTime _creationTime;
        private DateTime _lastWriteTime;
        private DateTime _lastAccessTime;
        private DateTime _lastMetaStatusChange;
        private DateTime _mftCreationTime;
        private DateTime _mftLastWriteTime;
        private DateTime _mftLastAccessTime;
        private DateTime _mftLastMetaStatusChange;
        private DateTime _deletionTime;
        private DateTime _backupTime;

        /// <summary>
        /// Has no null check, unlike the members below, so it always forces Instance to be built.
        /// </summary>
        public override string PhysicalFileLocation => Instance.PhysicalFileLocation;

        /// <summary>
        /// Falls back to the base implementation only when Instance yields null.
        /// </summary>
        public override int AttributesCount => Instance?.AttributesCount ?? base.AttributesCount;

        public override IReadOnlyList<IFileAttribute> GetAttributes() => Instance?.GetAttributes() ?? base.GetAttributes();

        /// <summary>
        /// Returns null when Instance is null.
        /// </summary>
        public override FileStream OpenAttributeDataHandle(IFileAttribute attr) => Instance?.OpenAttributeDataHandle(attr);

        public FileInfoDto()
        {
        }

        /// <summary>
        /// Builds an entry for a process: size and offset come from the arguments, and the process
        /// exit time is kept in DeletionTimeUtc.
        /// </summary>
        public FileInfoDto(string filepath, string fileName, long size, IProcessInfo additionalInfo) : base(filepath)
        {
            _name = fileName;
            _size = size;
            _dataOffset = additionalInfo.Offset;
            // A process with an exit time is marked Closed, one without is InUse.
            _fileType = additionalInfo.ExitTime.HasValue
                ? FileAllocationType.Closed
                : FileAllocationType.InUse;
            // Missing create or exit times become DateTime.MinValue rather than staying unset.
            CreationTimeUtc =
                additionalInfo.CreateTime != null ? additionalInfo.CreateTime.Value : DateTime.MinValue;
            DeletionTimeUtc =
                additionalInfo.ExitTime != null ? additionalInfo.ExitTime.Value : DateTime.MinValue;
            Pid = additionalInfo.Pid;
            Ppid = additionalInfo.Ppid;
           Handles = additionalInfo.Handles;
            Threads = additionalInfo.Threads;

            FileType = FileType.RamProcess;
        }

        /// <summary>
        /// Copies the metadata of a live FileInfo so later reads avoid it. The source object itself
        /// is not kept, so Instance builds its own when needed, and hashes are not copied.
        /// </summary>
        public FileInfoDto(FileInfo fileInfo, bool? isDuplicate = null) : base(fileInfo.FullName)
        {
            _name = fileInfo.Name;
            _size = fileInfo.Length;
            _dataOffset = fileInfo.NativeDataPhysicalOffset;
            _fileType = fileInfo.AllocationType;
            _isDuplicate = isDuplicate;

            NativeAddress = fileInfo.NativeAddress;
            NativeParentAddress = fileInfo.NativeParentAddress;
            BackupTimeUtc = fileInfo.BackupTimeUtc;
            DeletionTimeUtc = fileInfo.DeletionTimeUtc;
            CreationTimeUtc = fileInfo.CreationTimeUtc;
            LastWriteTimeUtc = fileInfo.LastWriteTimeUtc;
            LastAccessTimeUtc = fileInfo.LastAccessTimeUtc;
            LastFileMetadataStatusChangeUtc = fileInfo.LastFileMetadataStatusChangeUtc;
            MftCreationTimeUtc = fileInfo.MftCreationTimeUtc;
            MftLastWriteTimeUtc = fileInfo.MftLastWriteTimeUtc;
            MftLastAccessTimeUtc = fileInfo.MftLastAccessTimeUtc;
            MftLastFileMetadataStatusChangeUtc = fileInfo.MftLastFileMetadataStatusChangeUtc;
            NumberOfAlternateDataStreams = fileInfo.NumberOfAlternateDataStreams;
        }

        // ReSharper disable UnusedMember.Global
        public override string Sha256 => _sha256 ?? string.Empty;

        /// <summary>
        /// Like Sha256, a hash that was never loaded reads as an empty string rather than null.
        /// </summary>
        public override string Sha1 => _sha1 ?? string.Empty;

        public override string Md5 => _md5 ?? string.Empty;
        // ReSharper restore UnusedMember.Global
        public override byte[] GetSha1()
        {
            // Converts the stored hex string. When that yields null, it computes the value through
            // Instance, which may build the live object.
            return BinaryHelper.HexToByteArray(_sha1) ?? Instance?.GetSha1();
        }
        public override byte[] GetSha256()
        {
            return BinaryHelper.HexToByteArray(_sha256) ?? Instance?.GetSha256();
        }
        public override byte[] GetMd5()
        {
            return BinaryHelper.HexToByteArray(_md5) ?? Instance?.GetMd5();
        }

        public override void Delete()
        {
            // Acts on the live file through Instance; the fields cached here keep their values.
            Instance.Delete();
        }

        public override bool Exists => Instance.Exists;

        // ReSharper disable once UnusedMember.Global
        // It is a hack, but each time to initialize FileInfo is very expensive operation
        public override int NumberOfAlternateDataStreams
        {
            get { return _numberOfAlternateDataStreams; }
            protected set { _numberOfAlternateDataStreams = value; }
        }
        public override FileAllocationType AllocationType => _fileType;
        /// <summary>
        /// Returns FullPath, which after loading may already have been rewritten by InitReaderArg.
        /// </summary>
        public override string FullName => FullPath;
        public override string Name => _name;
        /// <summary>
        /// The timestamp properties use protected setters backed by fields, so the constructors and
        /// InitializeByReader can fill them without a live object.
        /// </summary>
        public override DateTime CreationTimeUtc
        {
            get { return _creationTime; }
            protected set { _creationTime = value; }
        }
        public override DateTime LastWriteTimeUtc
        {
            get { return _lastWriteTime; }
            protected set { _lastWriteTime = value; }
        }
        public override DateTime LastAccessTimeUtc
        {
            get { return _lastAccessTime; }
            protected set { _lastAccessTime = value; }
        }
        public override DateTime LastFileMetadataStatusChangeUtc
        {
            get { return _lastMetaStatusChange; }
            protected set { _lastMetaStatusChange = value; }
        }
        public override DateTime MftCreationTimeUtc
        {
            get { return _mftCreationTime; }
            protected set { _mftCreationTime = value; }
        }
        public override DateTime MftLastWriteTimeUtc
        {
            get { return _mftLastWriteTime; }
            protected set { _mftLastWriteTime = value; }
        }
        public override DateTime MftLastAccessTimeUtc
        {
            get { return _mftLastAccessTime; }
            protected set { _mftLastAccessTime = value; }
        }
        public override DateTime MftLastFileMetadataStatusChangeUtc
        {
            get { return _mftLastMetaStatusChange; }
            protected set { _mftLastMetaStatusChange = value; }
        }
        public override DateTime DeletionTimeUtc
        {
            get { return _deletionTime; }
            protected set { _deletionTime = value; }
        }
        public override DateTime BackupTimeUtc
        {
            get { return _backupTime; }
            protected set { _backupTime = value; }
        }
        public override long Length => _size;
        public override long NativeDataPhysicalOffset => _dataOffset;

        public string TableName => "FileSystemEntry";

        public string SliceCriterion => "Id = @Id";

        public string IdNameQualified => TableName + ".Id";

        /// <summary>
        /// Fills this instance in place and returns it, so one object can be used as the reader's
        /// result. Columns are read by name, covering FieldsToLoad plus Id.
        /// </summary>
        public FileInfoDto InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Id = reader.GetInt32("Id");
            _size = reader.GetInt64("Size");
            _dataOffset = reader.GetInt64("DataOffset");
            _name = reader.GetString("Name");
            FullPath = reader.GetString("FullName");
            // The address columns are read as signed 64-bit values and cast to ulong.
            NativeAddress = (ulong)reader.GetInt64("NativeAddr");
            NativeParentAddress = (ulong)reader.GetInt64("NativeParentAddr");
            // Read as Int32, while GetValuesToStore writes it as uint.
            _fileType = (FileAllocationType)reader.GetInt32("AllocationType");
            _isDuplicate = reader.GetNullableBool("IsDuplicate");
            BackupTimeUtc = reader.GetDateTimeFromTicks("BackupTime");
            DeletionTimeUtc = reader.GetDateTimeFromTicks("DeletionTime");
            CreationTimeUtc = reader.GetDateTimeFromTicks("CreationTime");
            LastWriteTimeUtc = reader.GetDateTimeFromTicks("LastWriteTime");
            LastAccessTimeUtc = reader.GetDateTimeFromTicks("LastAccessTime");
            LastFileMetadataStatusChangeUtc = reader.GetDateTimeFromTicks("LastMetaStatusChange");
            MftCreationTimeUtc = reader.GetDateTimeFromTicks("MftCreationTime");
            MftLastWriteTimeUtc = reader.GetDateTimeFromTicks("MftLastWriteTime");
            MftLastAccessTimeUtc = reader.GetDateTimeFromTicks("MftLastAccessTime");
            MftLastFileMetadataStatusChangeUtc = reader.GetDateTimeFromTicks("MftLastMetaStatusChange");
            _md5 = reader.GetString("Md5");
            _sha1 = reader.GetString("Sha1");
            _sha256 = reader.GetString("Sha256");
            NumberOfAlternateDataStreams = reader.GetInt32("NumberOfAlternateDataStreams");

            FileType = (FileType)reader.GetInt32("Type");
            Pid = reader.GetInt64("Pid");
            Ppid = reader.GetNullableLong("Ppid");
            Handles = reader.GetNullableLong("Handles");
            Threads = reader.GetNullableLong("Threads");
            IsProcessNameSuspicious = reader.GetBool("IsProcessNameSuspicious");
            MalwareName = reader.GetString("MalwareName");
            VirusTotalPermanentLink = reader.GetString("VirusTotalPermanentLink");


            // Must run after FullPath is read, because it may replace it with a resolved path.
            InitReaderArg(additionalArg);
            return this;
        }

        /// <summary>
        /// Takes no action unless the argument is a FileInfoDtoParams with a FileSystem. In that
        /// case FullPath stays as stored and the walk flag stays at its default. Otherwise it sets
        /// the walk flag and resolves the stored path with GetFullPathForCacheEntry.
        /// </summary>
        private void InitReaderArg(object argument)
        {
            var dtoParams = argument as FileInfoDtoParams;
            IFileSystem fileSystem = dtoParams?.FileSystem;
            if (fileSystem == null)
            {
                return;
            }
            _fileWalkFlagEnum = dtoParams.WalkFlag;
            FullPath = fileSystem.GetFullPathForCacheEntry(FullPath);
        }

        /// <summary>
        /// Adds Id only for loading, so the row key is read but never written.
        /// </summary>
        public IList<string> GetFieldsToLoad(DbEngine dbEngine) => FieldsToLoad.Append("Id").ToList();

        /// <summary>
        /// Returns the shared static array itself; its order defines the positions GetValuesToStore
        /// must follow.
        /// </summary>
        public IList<string> GetFieldsToStore(DbEngine dbEngine) => FieldsToLoad;

        /// <summary>
        /// Values are positional and match FieldsToLoad. The full name is stored through
        /// Path.ExtractRelativePath. Times pass through FileSystemCacheHelper.ToUnixTimestamp.
        /// IsFolder is always false, and Md5, Sha1 and Sha256 are always written as null whatever
        /// was loaded.
        /// </summary>
        public IList<object> GetValuesToStore(DbEngine dbEngine)
        {
            return new object[]
            {
                Name, // Name = @Name
                Path.ExtractRelativePath(FullName),
                NativeAddress, // NativeAddr = @NativeAddr
                NativeParentAddress, // NativeParentAddr = @NativeParentAddr
                NativeDataPhysicalOffset, // DataOffset = @DataOffset
                Length, // Size = @Size
                FileSystemCacheHelper.ToUnixTimestamp(CreationTimeUtc), // CreationTime = @CreationTime
                FileSystemCacheHelper.ToUnixTimestamp(LastWriteTimeUtc), // LastWriteTime = @LastWriteTime
                FileSystemCacheHelper.ToUnixTimestamp(LastAccessTimeUtc), // LastAccessTime = @LastAccessTime
                FileSystemCacheHelper.ToUnixTimestamp(LastFileMetadataStatusChangeUtc), // LastMetaStatusChange = @LastMetaStatusChange
                FileSystemCacheHelper.ToUnixTimestamp(MftCreationTimeUtc), // MftCreationTime = @MftCreationTime
                FileSystemCacheHelper.ToUnixTimestamp(MftLastWriteTimeUtc), // MftLastWriteTime = @MftLastWriteTime
                FileSystemCacheHelper.ToUnixTimestamp(MftLastAccessTimeUtc), // MftLastAccessTime = @MftLastAccessTime
                FileSystemCacheHelper.ToUnixTimestamp(MftLastFileMetadataStatusChangeUtc), // MftLastMetaStatusChange = @MftLastMetaStatusChange
                FileSystemCacheHelper.ToUnixTimestamp(DeletionTimeUtc), // DeletionTime = @DeletionTime
                FileSystemCacheHelper.ToUnixTimestamp(BackupTimeUtc), // BackupTime = @BackupTime
                IsDeleted, // IsDeleted = @IsDeleted
                (uint)AllocationType, // AllocationType = @AllocationType 
                false, // IsFolder = @IsFolder 
                null, // Md5 = @Md5 
                null, // Sha1 = @Sha1 
                null, // Sha256 = @Sha256
                NumberOfAlternateDataStreams, // NumberOfAlternateDataStreams = @NumberOfAlternateDataStreams
                FileType, // Type = @Type
                Pid, // Pid = @Pid
                Ppid, // Ppid = @Ppid
                Handles, // Handles = @Handles
                Threads, // Threads = @Threads
                IsProcessNameSuspicious, // IsProcessNameSuspicious = @IsProcessNameSuspicious
                MalwareName, // MalwareName = @MalwareName
                VirusTotalPermanentLink, // VirusTotalPermanentLink = @VirusTotalPermanentLink
                IsDuplicate
            };
        }

        /// <summary>
        /// With a nonzero parent address, builds the directory from FullName and that address. With
        /// a zero address, or when DirectoryInfoModel.Create returns null, it falls back to
        /// Instance.Directory, which builds the live object.
        /// </summary>
        public override DirectoryInfo Directory {
            get {
                DirectoryInfo dir = null;
                if (NativeParentAddress > 0)
                {
                    dir = DirectoryInfoModel.Create(FullName, NativeParentAddress, 0);
                }
                return dir ?? Instance.Directory;
            }
        }

        public override FileStream OpenRead()
        {
            // Always goes through Instance, so reading content needs the live file.
            return Instance.OpenRead();            
        }

        /// <summary>
        /// Disposes only the lazily built Instance and clears it, so a later access rebuilds it
        /// from the current fields.
        /// </summary>
        public override void Dispose()
        {
            _fileInfo?.Dispose();
            _fileInfo = null;
        }
    }
}
