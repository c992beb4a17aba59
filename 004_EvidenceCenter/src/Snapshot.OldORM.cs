/*
 * A persisted record of one shadow-copy store, kept in the Snapshot table of the Main database
 * group. A new instance is built from a SnapshotInfo and its parent FileSystemRecord, while the
 * ORM uses the parameterless constructor and then InitializeSpecificByReader. Save inserts the
 * snapshot row, then saves its file-system record linked by SnapshotId. Equality and hashing use
 * only the shadow-copy identifier and store index. GetByteProvider opens a read over the snapshot,
 * passing BuildSnapshotInfo as the callback that rebuilds a SnapshotInfo and mounts the file
 * system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.Core;
using EvidenceCenter.Database;
using static Fennetor.IO.Interfaces.IoModels;

public sealed class Snapshot : DiskBackedEntity<Snapshot>, IByteSourceKey, IKeyAbstraction, IEquatable<IByteSourceKey>
{
    public const string SnapshotTypeName = "Snapshot";

    private uint _storeIndex;
    private string _storeDescriptorIdentifier;
    private string _shadowCopyIdentifier;
    private string _shadowCopySetIdentifier;
    private string _volumeIdentifier;
    private string _storeVolumeIdentifier;
    private string _operatingMachine;
    private string _serviceMachine;
    private SnapshotAttributeFlags _flags;
    private ulong _volumeSize;
    private DateTime _createTime;
    private bool _storeHasVolume;
    private int _partitionId;
    private IDisk _parent;
    private FileSystemRecord _fileSystem;
    [NonSerialized]
    internal string scratchText;

    /// <summary>
    /// Resolved anew on every access through AppServices, so Repository always goes through
    /// whichever primary session is current at the time of the call.
    /// </summary>
    private static IDatabaseSession Session => AppServices.GetPrimaryFilter();

    private static SqlRepository Repository => Session.ModelHelper;

    #region Implementation of IByteSourceKey

    /// <summary>
    /// True when StoreIndex is 0.
    /// </summary>
    public bool IsFirstStore => StoreIndex == 0u;

    public uint StoreIndex => _storeIndex;
    public void SetStoreIndex(uint value) => _storeIndex = value;

    public string StoreDescriptorIdentifier => _storeDescriptorIdentifier;
    public void SetStoreDescriptorIdentifier(string value) => _storeDescriptorIdentifier = value;

    public string ShadowCopyIdentifier => _shadowCopyIdentifier;
    public void SetShadowCopyIdentifier(string value) => _shadowCopyIdentifier = value;

    public string ShadowCopySetIdentifier => _shadowCopySetIdentifier;
    public void SetShadowCopySetIdentifier(string value) => _shadowCopySetIdentifier = value;

    public string VolumeIdentifier => _volumeIdentifier;
    public void SetVolumeIdentifier(string value) => _volumeIdentifier = value;

    public string StoreVolumeIdentifier => _storeVolumeIdentifier;
    public void SetStoreVolumeIdentifier(string value) => _storeVolumeIdentifier = value;

    public string OperatingMachine => _operatingMachine;
    public void SetOperatingMachine(string value) => _operatingMachine = value;

    public string ServiceMachine => _serviceMachine;
    public void SetServiceMachine(string value) => _serviceMachine = value;

    public SnapshotAttributeFlags Flags2 => _flags;
    public void SetFlags(SnapshotAttributeFlags value) => _flags = value;

    public ulong VolumeSize => _volumeSize;
    public void SetVolumeSize(ulong value) => _volumeSize = value;

    public DateTime CreateTime => _createTime;
    public void SetCreateTime(DateTime value) => _createTime = value;

    public bool StoreHasVolume => _storeHasVolume;
    public void SetStoreHasVolume(bool value) => _storeHasVolume = value;

    internal int PartitionId => _partitionId;
    /// <summary>
    /// Hides the inherited SetDiskId and writes only _partitionId, so the base disk id read by
    /// Flags and Save is left untouched.
    /// </summary>
    internal new void SetDiskId(int value) => _partitionId = value;

    #endregion

    #region Implementation of IKeyAbstraction

    public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Snapshot;

    #endregion

    /// <summary>
    /// Looks up the DiskSource whose key is the base disk id, not _partitionId; GetByteProvider
    /// uses its Id to open the read.
    /// </summary>
    internal new IVolume Flags => Repository.FindById<DiskSource>(base.GetDiskId(), null);

    #region DB (de)serialization
    public IDisk GetFsInfo()
    {
        // Loads the FileSystemRecord whose SnapshotId equals this Id on the first call and caches
        // it, because ??= queries only while _fileSystem is null. After a recursive Save clears
        // the field, the next call loads it again.
        return _fileSystem ??= Repository.FindFirst<FileSystemRecord>(ResourceLookup.Equal("SnapshotId", Id), null);
    }

    public override string TableName => SnapshotTypeName;
    
    public override DbGroup DbGroup => DbGroup.Main;

    /// <summary>
    /// Column names pair by position with the values in GetSpecificValuesToStore, so both lists
    /// must keep the same order and length. For example, the tenth name, "Flags", receives Flags2.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
    {
        "PartitionId",
        "StoreIndex",
        "StoreDescriptorIdentifier",
        "ShadowCopyIdentifier",
        "ShadowCopySetIdentifier",
        "VolumeIdentifier",
        "StoreVolumeIdentifier",
        "OperatingMachine",
        "ServiceMachine",
        "Flags",
        "VolumeSize",
        "CreateTime",
        "StoreHasVolume"
    });

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
    {
        PartitionId,
        StoreIndex,
        StoreDescriptorIdentifier,
        ShadowCopyIdentifier,
        ShadowCopySetIdentifier,
        VolumeIdentifier,
        StoreVolumeIdentifier,
        OperatingMachine,
        ServiceMachine,
        Flags2,
        VolumeSize,
        CreateTime,
        StoreHasVolume,
    });
    #endregion

    [Obsolete("Used only by ORM")]
    public Snapshot()
    {
    }

    public Snapshot(FileSystemRecord parent, SnapshotInfo shadowCopy)
    {
        SetStoreIndex(shadowCopy.StoreIndex);
        SetStoreDescriptorIdentifier(shadowCopy.StoreDescriptorIdentifier);
        SetShadowCopyIdentifier(shadowCopy.ShadowCopyIdentifier);
        SetShadowCopySetIdentifier(shadowCopy.ShadowCopySetIdentifier);
        SetVolumeIdentifier(shadowCopy.VolumeIdentifier);
        SetStoreVolumeIdentifier(shadowCopy.StoreVolumeIdentifier);
        SetOperatingMachine(shadowCopy.OperatingMachine);
        SetServiceMachine(shadowCopy.ServiceMachine);
        SetCreateTime(shadowCopy.CreateTime);
        SetFlags(shadowCopy.Flags);
        SetStoreHasVolume(shadowCopy.StoreHasVolume);
        SetVolumeSize(shadowCopy.VolumeSize);

        _parent = parent;
        _fileSystem = new FileSystemRecord(parent.Disk, shadowCopy.FsInfo, this);
    }


    #region IDbObject

    /// <summary>
    /// Reads the same columns that GetSpecificFieldsToStore writes. additionalArg must be an IDisk,
    /// or the cast throws. The base initializer runs last, after every field here is set.
    /// </summary>
    protected override Snapshot InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        _parent = (IDisk)additionalArg;
        // The PartitionId column goes through the hiding SetDiskId, so it fills _partitionId and
        // not the base disk id.
        SetDiskId(DataReaderExtensions2.GetInt(reader, "PartitionId"));
        // The column is read as int and cast to uint unchecked. VolumeSize below is read as long
        // and cast to ulong in the same way.
        SetStoreIndex((uint)DataReaderExtensions2.GetInt(reader, "StoreIndex"));
        SetStoreDescriptorIdentifier(DataReaderExtensions2.GetString(reader, "StoreDescriptorIdentifier"));
        SetShadowCopyIdentifier(DataReaderExtensions2.GetString(reader, "ShadowCopyIdentifier"));
        SetShadowCopySetIdentifier(DataReaderExtensions2.GetString(reader, "ShadowCopySetIdentifier"));
        SetVolumeIdentifier(DataReaderExtensions2.GetString(reader, "VolumeIdentifier"));
        SetStoreVolumeIdentifier(DataReaderExtensions2.GetString(reader, "StoreVolumeIdentifier"));
        SetOperatingMachine(DataReaderExtensions2.GetString(reader, "OperatingMachine"));
        SetServiceMachine(DataReaderExtensions2.GetString(reader, "ServiceMachine"));
        SetFlags((SnapshotAttributeFlags)DataReaderExtensions2.GetInt(reader, "Flags"));
        SetCreateTime(DataReaderExtensions2.GetDateTime(reader, "CreateTime"));
        SetStoreHasVolume(DataReaderExtensions2.GetBool(reader, "StoreHasVolume"));
        SetVolumeSize((ulong)DataReaderExtensions2.GetLong(reader, "VolumeSize"));

        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }
    #endregion

    #region Implementation of IByteSourceKey equality
    /// <summary>
    /// Any IByteSourceKey with an equal identifier and store index counts as equal, even if it is
    /// not a Snapshot. Reference identity is the fallback.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as IByteSourceKey) || ReferenceEquals(this, obj);
    public bool Equals(IByteSourceKey snapshot)
    {
        if (ReferenceEquals(snapshot, null)) return false;
        // string.Equals treats null and the empty string as different, so a snapshot with a null
        // identifier only matches another with a null identifier.
        return string.Equals(ShadowCopyIdentifier, snapshot.ShadowCopyIdentifier) && StoreIndex == snapshot.StoreIndex;
    }

    public override int GetHashCode()
    {
        int hash = 0;
        // Null and empty identifiers both contribute 0. For example, a null identifier with
        // StoreIndex 3 gives 0 ^ 3 = 3.
        if (!string.IsNullOrEmpty(ShadowCopyIdentifier))
            hash = ShadowCopyIdentifier.GetHashCode();
        return hash ^ StoreIndex.GetHashCode();
    }

    /// <summary>
    /// Each call mounts the file system on the given disk handle through GetFsInfo, which may first
    /// query the database.
    /// </summary>
    public SnapshotInfo BuildSnapshotInfo(IDiskHandle disk)
    {
        return new SnapshotInfo
        {
            CreateTime = CreateTime,
            Flags = Flags2,
            OperatingMachine = OperatingMachine,
            ServiceMachine = ServiceMachine,
            ShadowCopyIdentifier = ShadowCopyIdentifier,
            ShadowCopySetIdentifier = ShadowCopySetIdentifier,
            StoreDescriptorIdentifier = StoreDescriptorIdentifier,
            StoreHasVolume = StoreHasVolume,
            StoreIndex = StoreIndex,
            StoreVolumeIdentifier = StoreVolumeIdentifier,
            VolumeIdentifier = VolumeIdentifier,
            VolumeSize = VolumeSize,
            FsInfo = GetFsInfo().MountFileSystem(disk),
        };
    }

    public IByteProvider GetByteProvider()
    {
        return DiskModel.OpenSnapshotRead(Flags.Id, BuildSnapshotInfo);
    }

    #endregion

    public void Save(IDbTransaction dbTransaction, bool isRecursive = true)
    {
        // The snapshot row is inserted before Id is copied into the file-system record below. At
        // this point _fileSystem must be non-null, as it is after the public constructor or a
        // GetFsInfo call.
        Repository.InsertEnumerableInTransaction(dbTransaction, new Snapshot[] { this });
        
        _fileSystem.SnapshotId = Id;
        ((DiskBackedEntity<FileSystemRecord>)_fileSystem).SetDiskId(base.GetDiskId());
        _fileSystem.Save(dbTransaction, isRecursive);
        // With isRecursive the cached record is dropped, so a later GetFsInfo reads the saved copy
        // from the database.
        if (isRecursive)
            _fileSystem = null;
    }
    
}
