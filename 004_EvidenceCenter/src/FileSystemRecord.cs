/*
 * Stores a file system found on a disk image as a database row and turns that row back into a
 * mountable file system. A record is built either from a live IFileSystem, which copies its
 * geometry, encryption and cache identity and holds its snapshots in memory, or from a data
 * reader. The disk, volume, snapshot and decryption records it refers to are loaded on first use
 * through the shared repository and kept in fields. Save writes this row inside the caller's
 * transaction and then stores the held snapshots, which take this record's Id. Cache status is
 * read again from the database while it is Waiting or Creating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO;
using Fennetor.IO.Cache;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using static Fennetor.IO.Interfaces.IoModels;
using EvidenceCenter.Database;

public sealed class FileSystemRecord : DiskBackedEntity<FileSystemRecord>, IDisk, IKeyAbstraction, IEquatable<IDisk>
{
    /// <summary>
    /// Number of one-second polls IsRemovable makes while the cache is still Creating.
    /// </summary>
    const int CACHE_MAX_WAIT = 300; // 5 min

    string _mountPoint;
    /// <summary>
    /// Key of the stored decryption parameters, read from the row; ResolveDecryptionParameters
    /// falls back to it only when DecryptionParameters is null.
    /// </summary>
    int _decryptionParametersId;
    FileSystemType _fsType;
    long _offset;
    long _sectorSize;
    long _size;
    string _cacheId;
    string _label;
    bool _restoreRecycleBin;
    int _snapshotId;
    int _volumePartitionId;
    EncryptionStatus _encryptionStatus;
    IDecryptionParameters _decryptionParameters;
    FileSystemCacheStatus _cacheStatus;
    IVolume _disk;
    IPartition _volume;
    IByteSourceKey _snapshot;
    string _folder;

    /// <summary>
    /// Looked up again on every access rather than kept in a field.
    /// </summary>
    static IDatabaseSession Session => AppServices.GetPrimaryFilter();

    static SqlRepository Repository => Session.ModelHelper;

    public FileSystemRecord()
    {
    }

    /// <summary>
    /// Keeping the given snapshot makes HasSnapshots true even while SnapshotId is still 0.
    /// </summary>
    internal FileSystemRecord(IVolume disk, IFileSystem ifs, Snapshot snapshot) : this(disk, ifs)
    {
        _snapshot = snapshot;
    }

    public FileSystemRecord(IVolume disk, IFileSystem ifs, string folder) : this(disk, ifs)
    {
        _folder = folder;
    }

    public FileSystemRecord(IVolume disk, IFileSystem ifs)
    {
        _disk = disk;
        // Calls the base SetDiskId; this class's own SetDiskId sets VolumePartitionId instead, so
        // the two calls write to different places.
        base.SetDiskId(disk.Id);
        FsType = ifs.Type;
        Offset = ifs.Offset;
        Size = ifs.Size;
        SectorSize = ifs.SectorSize;
        IsEncrypted2 = ifs.IsEncrypted;
        DecryptionParameters = ifs.DecryptionParameters;
        EncryptionState = ifs.EncryptionStatus;
        CacheId = ifs.CacheId;
        Label = ifs.Label;
        // Created when the file system's cache database already holds an info row for this
        // CacheId; otherwise Waiting, which makes CacheStatus query the database again later.
        _cacheStatus = CacheExists(ifs) ? FileSystemCacheStatus.Created : FileSystemCacheStatus.Waiting;
        foreach (var snapshot in ifs.Snapshots)
            Add(new Snapshot(this, snapshot));
    }

    protected override FileSystemRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        // additionalArg is cast to IVolume, so passing any other type throws.
        _disk = (IVolume)additionalArg;
        FsType = (FileSystemType)DataReaderExtensions2.GetLong(reader, "FsType");
        Offset = DataReaderExtensions2.GetLong(reader, OffsetColumn(dbEngine));
        Size = DataReaderExtensions2.GetLong(reader, "Size");
        SectorSize = DataReaderExtensions2.GetLong(reader, "SectorSize");
        MountPoint = DataReaderExtensions2.GetString(reader, "MountPoint");
        SnapshotId = DataReaderExtensions2.GetInt(reader, "SnapshotId");
        // Goes through this class's SetDiskId, so the VolumePartitionId column fills
        // VolumePartitionId and not the base disk id.
        SetDiskId(DataReaderExtensions2.GetInt(reader, "VolumePartitionId"));
        IsEncrypted2 = DataReaderExtensions2.GetBool(reader, "IsEncrypted");
        _decryptionParametersId = DataReaderExtensions2.GetInt(reader, "DecryptionParametersId");
        EncryptionState = (EncryptionStatus)DataReaderExtensions2.GetInt(reader, "EncryptionStatus");
        CacheId = DataReaderExtensions2.GetString(reader, "CacheId");
        _cacheStatus = (FileSystemCacheStatus)DataReaderExtensions2.GetInt(reader, "CacheStatus");
        _folder = DataReaderExtensions2.GetString(reader, "Folder");
        RestoreRecycleBin = DataReaderExtensions2.GetBool(reader, "RestoreRecycleBin");
        Label = DataReaderExtensions2.GetString(reader, "Label");
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    const string DbTableName = "FileSystem";

    public override string TableName => DbTableName;

    public override DbGroup DbGroup => DbGroup.Main;

    public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.FileSystem;

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        // Names are matched to GetSpecificValuesToStore by position, so both lists must keep the
        // same order.
        return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
        {
            "FsType", OffsetColumn(dbEngine), "Size", "SectorSize", "MountPoint", "SnapshotId", "VolumePartitionId", "IsEncrypted",
            "DecryptionParametersId", "EncryptionStatus", "CacheId", "CacheStatus", "Folder", "RestoreRecycleBin", "Label"
        });
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        // Same order as the column names in GetSpecificFieldsToStore; the decryption key is stored
        // from the field, not from DecryptionParameters.
        return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
        {
            FsType, Offset, Size, SectorSize, MountPoint, SnapshotId, VolumePartitionId, IsEncrypted2,
            _decryptionParametersId, EncryptionState, CacheId, _cacheStatus, _folder, RestoreRecycleBin, Label
        });
    }

    public string MountPoint
    {
        get => _mountPoint;
        set => _mountPoint = value;
    }

    public FileSystemType FsType
    {
        get => _fsType;
        set => _fsType = value;
    }

    public long Offset
    {
        get => _offset;
        set => _offset = value;
    }

    public long Size
    {
        get => _size;
        set => _size = value;
    }

    public long SectorSize
    {
        get => _sectorSize;
        set => _sectorSize = value;
    }

    public string CacheId
    {
        get => _cacheId;
        set => _cacheId = value;
    }

    public string Label
    {
        get => _label;
        set => _label = value;
    }

    public bool IsEncrypted2 { get; set; }

    public bool RestoreRecycleBin
    {
        get => _restoreRecycleBin;
        set => _restoreRecycleBin = value;
    }

    public int SnapshotId
    {
        get => _snapshotId;
        set => _snapshotId = value;
    }

    public int VolumePartitionId => _volumePartitionId;

    public new void SetDiskId(int volumePartitionId) => _volumePartitionId = volumePartitionId;

    public EncryptionStatus EncryptionState
    {
        get => _encryptionStatus;
        set => _encryptionStatus = value;
    }

    public IDecryptionParameters DecryptionParameters
    {
        get => _decryptionParameters;
        set => _decryptionParameters = value;
    }

    public FileSystemCacheStatus CacheStatus
    {
        get
        {
            RefreshCacheStatus();
            return _cacheStatus;
        }
    }

    /// <summary>
    /// Created, Failed and the NotCreated states are final and never re-read. Waiting and Creating
    /// reload this row by Id, and if the row is missing the status becomes NotCreatedNoCache, which
    /// stops any further reloads.
    /// </summary>
    void RefreshCacheStatus()
    {
        if (_cacheStatus != FileSystemCacheStatus.Creating && _cacheStatus != FileSystemCacheStatus.Waiting)
            return;
        var fs = Repository.FindById<FileSystemRecord>(Id, null);
        _cacheStatus = fs != null ? fs._cacheStatus : FileSystemCacheStatus.NotCreatedNoCache;
    }

    /// <summary>
    /// A lookup that returns null is not kept, so the next access queries the database again.
    /// </summary>
    public IVolume Disk => _disk ?? (_disk = Repository.FindById<DiskSource>(GetDiskId(), null));

    public IPartition Volume => _volume ?? (_volume = Repository.FindById<VolumePartition2>(VolumePartitionId, null));

    public IByteSourceKey Snapshot => _snapshot ?? (_snapshot = Repository.FindById<Snapshot>(SnapshotId, null));

    /// <summary>
    /// Checks the field or the stored id only, without loading the snapshot.
    /// </summary>
    public bool HasSnapshots => _snapshot != null || SnapshotId > 0;

    /// <summary>
    /// Queries the database each time and does not use the in-memory list that Partitions returns.
    /// </summary>
    public IReadOnlyList<IByteSourceKey> GetSnapshots() =>
        Repository.EnumerateByCriteria<Snapshot>(null, ResourceLookup.Equal("PartitionId", Id), this, null).ToList();

    public IDecryptionParameters ResolveDecryptionParameters() =>
        DecryptionParameters ?? Repository.FindById<DecryptionParametersRecord>(_decryptionParametersId, null);

    public IList<IProfile> GetProfiles() =>
        Repository.EnumerateByCriteria<Profile>(null,
                ResourceLookup.And(ResourceLookup.Equal("DiskId", GetDiskId()), ResourceLookup.Equal("PartitionId", Id)), null, null)
            .Cast<IProfile>()
            .ToList();

    /// <summary>
    /// blockSize and snapshotCount are always 0, and snapshotIndex is -1 when there is no snapshot.
    /// This call can load the snapshot record twice, once for the name and once for the index.
    /// </summary>
    public DriveFileSystemInfo FileSystemInfo()
    {
        var info = new DriveFileSystemInfo
        {
            blockSize = 0,
            snapshotCount = 0,
            offset = Offset,
            sectorSize = (uint) SectorSize,
            size = Size,
            type = FsType,
            name = PartitionName,
            label = Label,
            cacheId = CacheId,
            snapshotIndex = SnapshotIndex ?? -1,
            isEncrypted = IsEncrypted2,
            RestoreRecycleBin = RestoreRecycleBin
        };
        return info;
    }

    public IFileSystem MountFileSystem(IDiskHandle handle)
    {
        var fileSystem = DiskModel.CreateFileSystem(Id, _folder, MountPoint, FileSystemInfo());
        // Applies the password after the file system object is created, using the in-memory
        // parameters or else the stored ones.
        DiskModel.SetPartitionPassword(handle, fileSystem, ResolveDecryptionParameters());
        return fileSystem;
    }

    public IFileSystem FileSystem() => FileSystemCacheModel.GetFileSystemByPartitionId(Id);

    public bool IsBootable()
    {
        // A record without snapshots always counts as bootable; a snapshot counts only if it is
        // neither APFS nor Btrfs.
        if (!HasSnapshots)
            return true;
        return FsType != FileSystemType.Apfs && FsType != FileSystemType.Btrfs;
    }

    public bool IsRemovable()
    {
        int i = 0;
        // Each pass reads CacheStatus, which queries the database again while the status is
        // Creating. Created returns true at once, the listed failure and waiting states return
        // false at once, and Creating sleeps and retries until the limit runs out.
        while (i++ < CACHE_MAX_WAIT)
        {
            var currentCacheStatus = CacheStatus;
            switch (currentCacheStatus)
            {
                case FileSystemCacheStatus.Created:
                    return true;
                case FileSystemCacheStatus.NotCreated:
                case FileSystemCacheStatus.Waiting:
                case FileSystemCacheStatus.Failed:
                case FileSystemCacheStatus.NotCreatedNoCache:
                    return false;
                case FileSystemCacheStatus.Creating:
                    Thread.Sleep(1000);
                    break;
            }
        }
        return false;
    }

    public bool IsEncrypted() => CacheStatus > FileSystemCacheStatus.Creating;

    /// <summary>
    /// Snapshots taken from the IFileSystem constructor, kept here until Save writes them.
    /// </summary>
    List<Snapshot> _snapshots = new List<Snapshot>();

    /// <summary>
    /// Returns a copy, so callers cannot change the held list.
    /// </summary>
    public IReadOnlyList<IByteSourceKey> Partitions() => _snapshots?.ToList() ?? new List<Snapshot>();

    void Add(Snapshot snapshot) => _snapshots.Add(snapshot);

    /// <summary>
    /// False when the file system has no cache database instance.
    /// </summary>
    public static bool CacheExists(IFileSystem fs) =>
        fs.DbCacheInstance?.ModelHelper.FindFirst<FileSystemCacheInfo>(ResourceLookup.Equal("CacheId", fs.CacheId), null) != null;

    public override bool Equals(object obj)
    {
        // Other IDisk values are compared first. The partition comparison applies only when this
        // record has no snapshots, and anything else must be this same object.
        if (obj is IDisk disk)
            return Equals(disk);
        if (!HasSnapshots && obj is IPartition partition)
        {
            if (Offset != partition.Capacity())
                return false;
            return GetDiskId() == partition.Volume().Partition.Id;
        }
        return ReferenceEquals(this, obj);
    }

    public bool Equals(IDisk partition)
    {
        // When both Ids are positive, only the Ids are compared. Otherwise snapshot records
        // compare their snapshots, and the rest compare by geometry; for example, two unsaved
        // records that both have Offset 1048576 and the same Size are equal.
        if (partition == null)
            return false;
        if (partition.Id > 0 && Id > 0)
            return partition.Id == Id;
        if (HasSnapshots)
        {
            var snapshot = Snapshot;
            return snapshot != null && ((IEquatable<IByteSourceKey>)snapshot).Equals(partition.Snapshot);
        }
        return Offset == partition.Offset && Size == partition.Size;
    }

    public override int GetHashCode()
    {
        // XOR of the snapshot hash, when there is a snapshot, with Id and Offset; reading Snapshot
        // here may load it from the database.
        int hash = 0;
        if (HasSnapshots)
            hash = Snapshot?.GetHashCode() ?? 0;
        hash ^= Id.GetHashCode();
        hash ^= Offset.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Uses the mounted drive path when MountPoint is set, and the virtual image path otherwise.
    /// </summary>
    public string GetLocation() => !string.IsNullOrEmpty(MountPoint) ? MountedPath : GetImagePath();

    int? SnapshotIndex
    {
        get
        {
            var snapshot = Snapshot;
            if (snapshot == null)
                return null;
            return (int) snapshot.StoreIndex;
        }
    }

    /// <summary>
    /// Offset 1048576 with snapshot StoreIndex 2 gives "vol_1048576_2", and without a snapshot
    /// gives "vol_1048576".
    /// </summary>
    string PartitionName
    {
        get
        {
            var snapshotIndex = SnapshotIndex;
            return snapshotIndex.HasValue
                ? string.Format("vol_{0}_{1}", Offset, snapshotIndex.Value)
                : string.Format("vol_{0}", Offset);
        }
    }

    string MountedPath
    {
        get
        {
            // With MountPoint "E", folder "docs" and a backslash separator, the result is
            // "E:\docs\", which ends with a separator.
            var path = new StringBuilder(string.Format("{0}:{1}", MountPoint, Path.DirectorySeparatorChar));
            if (!string.IsNullOrEmpty(_folder))
                path.Append(_folder).Append(Path.DirectorySeparatorChar);
            return path.ToString();
        }
    }

    public string GetImagePath()
    {
        var path = new StringBuilder();
        // With Id 7, Offset 1048576, no snapshot and folder "docs", the result is
        // "image:\7\vol_1048576\docs", which has no trailing separator.
        path.Append("image:").Append(Path.DirectorySeparatorChar).Append(Id).Append(Path.DirectorySeparatorChar).Append(PartitionName);
        if (!string.IsNullOrEmpty(_folder))
            path.Append(Path.DirectorySeparatorChar).Append(_folder);
        return path.ToString();
    }

    public void Save(IDbTransaction transaction, bool importSnapshots = true)
    {
        // This row is inserted first because the snapshots below are linked to this record's Id.
        Repository.InsertEnumerableInTransaction(transaction, new[] { this });
        if (DecryptionParameters != null)
        {
            // Wraps the parameters in a storable record, replaces the in-memory value with it and
            // then writes its Id into this row's DecryptionParametersId column.
            var di1 = new DecryptionParametersRecord(DecryptionParameters);
            DecryptionParameters = di1;
            var di2 = AppServices.GetPrimaryFilter().ModelHelper;
            di2.InsertEnumerableInTransaction(transaction, new[] { di1 });
            di2.InsertFieldValues(transaction, this, new[] { "DecryptionParametersId" }, new object[] { di1.Id });
        }
        foreach (var snapshot in _snapshots)
        {
            // The Snapshot override links it to this record; the cast call below sets the base
            // disk id to this record's disk.
            snapshot.SetDiskId(Id);
            ((DiskBackedEntity<Snapshot>)snapshot).SetDiskId(GetDiskId());
            snapshot.Save(transaction, importSnapshots);
        }
        // Clears the list after an import so that a second Save does not insert the same snapshots
        // again.
        if (importSnapshots)
            _snapshots = new List<Snapshot>();
    }

    public void SetEncryption(EncryptionStatus encryption, IDecryptionParameters decryptionParameters)
    {
        // The in-memory state changes before the transaction runs and is not rolled back if it
        // fails.
        EncryptionState = encryption;
        var decryptionInfo = new DecryptionParametersRecord(decryptionParameters);
        DecryptionParameters = decryptionInfo;
        Session.RunWithTransaction(t =>
        {
            var di = Session.ModelHelper;
            di.InsertEnumerableInTransaction(t, new[] { decryptionInfo });
            // Encryption status is stored as its int value, matching the way
            // InitializeSpecificByReader reads it.
            di.InsertFieldValues(t, this, new[] {"DecryptionParametersId", "EncryptionStatus"}, new object[] {decryptionInfo.Id, (int) encryption});
        });
    }

    private static string OffsetColumn(DbEngine dbEngine) => ColumnNames.OffsetColumnName(dbEngine);

    /// <summary>
    /// Exposes the base disk id through the interface, not VolumePartitionId.
    /// </summary>
    int IDisk.DiskId => GetDiskId();
}
