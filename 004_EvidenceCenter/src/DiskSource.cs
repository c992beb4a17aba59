using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using static Fennetor.IO.Interfaces.IoModels;
using EvidenceCenter.Base;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel;
using Fennetor.Core.DataModel;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.Core.Logging;
using EvidenceCenter;
using Contact = EvidenceCenter.DataModel.Contact;
using DiskDeviceKind = Fennetor.IO.Handles.DeviceType;
using EncryptionStatusKind = Fennetor.IO.Handles.EncryptionStatus;

/// <summary>
/// Represents a data source of a case (drive, image, backup or cloud object) stored in the database.
/// </summary>
public sealed class DiskSource : EntityBase<DiskSource>, IVolume, IKeyAbstraction, IDeviceDescriptor {
    /// <summary>
    /// A table name.
    /// </summary>
    public const string DiskTableName = "Disk";

    /// <summary>
    /// A path's field name.
    /// </summary>
    public const string PathColumn = "Path";

    /// <summary>
    /// A disk type's field name.
    /// </summary>
    public const string DiskTypeColumn = "DiskType";

    /// <summary>
    /// A root source location field name.
    /// </summary>
    public const string RootSourceLocationColumn = "RootSourceLocation";
    public const string CaseIdColumn = "CaseId";
    public const string ParentIdColumn = "ParentId";
    public const string InformationIdColumn = "InformationId";
    public const string ShowNestedDatasourcesColumn = "ShowNestedDatasources";
    public const string TimeZoneIdColumn = "TimeZoneId";

    private string path;
    private DeviceType deviceType;

    private DiskLocation location;

    private bool smartRamEnabled;
    private int informationId;
    private int decryptionParametersId;
    private int caseId;

    private int parentId;

    private long size;
    private string timeZoneId;

    private DecryptionParametersRecord decryptionParameters;

    private IHistoryRecord dataContext;
    private DiskInformationBase information;
    private IVolume parent;
    private EncryptionStatus encryptionStatus;
    private const string DrivePathFormat = @"\\.\{0}:";

    private List<VolumeRecord> partitions;
    private List<FileSystemRecord> snapshots;
    private List<DiskSource> nestedDisks;
    [NonSerialized]
    internal string label;

    /// <summary>
    /// Gets the current database session.
    /// </summary>
    private static IDatabaseSession GetSession() => AppServices.GetPrimaryFilter();

    /// <summary>
    /// Gets the repository of the current database session.
    /// </summary>
    private static SqlRepository GetRepository() => GetSession().ModelHelper;

    /// <summary>
    /// Gets the logger.
    /// </summary>
    private static ITaskLogger GetLogger() => AppServices.SecondaryStore;

    /// <summary>
    /// Gets path.
    /// </summary>
    public string DeviceName() => path;

    /// <summary>
    ///  Sets path.
    /// </summary>
    /// <param name="value">A path.</param>
    private void SetPath(string value) => path = value;

    /// <summary>
    /// Gets a disk type.
    /// </summary>
    public DeviceType DeviceType() => deviceType;

    /// <summary>
    /// Sets a disk type.
    /// </summary>
    /// <param name="value">A disk type.</param> 
    public void DeviceType(DeviceType value) => deviceType = value;
    public DiskLocation Location() => location;

    public void Location(DiskLocation value) => location = value;

    /// <summary>
    /// True - use RAM to smart lookup from disk, false - otherwise.
    /// </summary>
    public bool SmartRamEnabled() => smartRamEnabled;

    /// <summary>
    /// Sets True - use RAM to smart lookup from disk, false - otherwise.
    /// </summary>
    public void SmartRamEnabled(bool value) => smartRamEnabled = value;

    /// <summary>
    /// Gets an information identifier.
    /// </summary>
    public int Index() => informationId;

    /// <summary>
    /// Sets an information identifier.
    /// </summary>
    /// <param name="value">An information identifier.</param>
    public void InformationId(int value) => informationId = value;

    /// <summary>
    /// Gets a case identifier.
    /// </summary>
    public int CaseId() => caseId;

    /// <summary>
    /// Sets a case identifier.
    /// </summary>
    /// <param name="value">A case identifier.</param>
    public void CaseId(int value) => caseId = value;

    /// <summary>
    /// Gets a parent's identifier.
    /// </summary>
    public int Port() => parentId;

    /// <summary>
    /// Sets a parent's identifier.
    /// </summary>
    /// <param name="value">A parent's identifier.</param>
    private void SetParentId(int value) => parentId = value;

    /// <summary>
    /// Gets size.
    /// </summary>
    public long Size() => size;

    /// <summary>
    /// Sets size.
    /// </summary>
    /// <param name="value">A size.</param>
    private void SetSize(long value) => size = value;

    /// <summary>
    /// Gets a time zone identifier.
    /// </summary>
    public string TimeZoneId() => timeZoneId;

    /// <summary>
    /// Sets a time zone identifier.
    /// </summary>
    /// <param name="value">A time zone identifier.</param>
    public void TimeZoneId(string value) => timeZoneId = value;

    /// <summary>
    /// True - show nested datasources, false - otherwise.
    /// </summary>
    public bool ShowNestedDatasources() => showNestedDatasources;

    /// <summary>
    /// Sets true - an indicator whether nested datasources should be shown, false - otherwise.
    /// </summary>
    /// <param name="value">An indicator whether nested datasources should be shown.</param>
    private void SetShowNestedDatasources(bool value) => showNestedDatasources = value;
    private bool showNestedDatasources;

    /// <summary>
    /// Gets a decryption secret parameters.
    /// </summary>
    public DecryptionParametersRecord DecryptionParameters() => decryptionParameters;

    /// <summary>
    /// Sets a decryption secret parameters.
    /// </summary>
    /// <param name="value">A decryption secret parameters.</param>
    public void DecryptionParameters(DecryptionParametersRecord value) => decryptionParameters = value;

    /// <summary>
    /// Gets the case record of this datasource (loaded on the first call).
    /// </summary>
    public IHistoryRecord DataContext() => dataContext ?? (dataContext = GetRepository().FindById<CaseRecord>(CaseId(), null));

    /// <summary>
    /// True - the root source of this datasource is accessible, false - otherwise.
    /// </summary>
    public bool IsAccessible() => IsSourceAccessible(this, GetParent());

    /// <summary>
    /// Gets a value indicating a kind of object that holds type encryption key.
    /// </summary>
    public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.DiskModel;

    /// <summary>
    /// Gets diskAnalysis options.
    /// </summary>
    /// <returns>Disk analysis options.</returns>
    public DiskAnalysisOptions AnalysisOptions() => DiskAnalysisSettings.LoadOptions(Id);

    /// <summary>
    /// Gets decryption parameters: the assigned ones or the stored ones.
    /// </summary>
    /// <returns>Decryption parameters.</returns>
    public IDecryptionParameters GetDecryptionParameters() => DecryptionParameters() ?? GetRepository().FindById<DecryptionParametersRecord>(decryptionParametersId, null);

    /// <summary>
    /// Gets a list of profiles that belongs to this disk.
    /// </summary>
    /// <returns>List of profile.</returns>
    public IEnumerable<IProfile> GetProfiles()
    {
        return GetRepository().EnumerateAll<Profile>(ResourceLookup.Equal("DiskId", Id), null);
    }

    /// <summary>
    /// Gets list of children.
    /// </summary>
    /// <returns>List of children.</returns>
    public IReadOnlyList<IVolume> GetChildDisks()
        => GetRepository().EnumerateByCriteria<DiskSource>(null, ResourceLookup.Equal("ParentId", Id), this, null).ToList();

    /// <summary>
    /// Gets list of disk partition.
    /// </summary>
    /// <returns>Disk partition.</returns>
    public IReadOnlyList<IVolumeInfo2> GetPartitions() => GetRepository().EnumerateByCriteria<VolumeRecord>(null, ResourceLookup.Equal("DiskId", Id), this, null).Cast<IVolumeInfo2>().ToList();

    /// <summary>
    /// Returns the file systems of this disk that are not snapshots.
    /// </summary>
    /// <returns>The file systems of this disk.</returns>
    public IList<IDisk> GetSnapshots() => GetRepository().EnumerateByCriteria<FileSystemRecord>(null, ResourceLookup.And(ResourceLookup.Equal("DiskId", Id), ResourceLookup.Equal("SnapshotId", 0)), this, null).Cast<IDisk>().ToList();

    /// <summary>
    /// Gets a table name.
    /// </summary>
    public override string TableName => DiskTableName;

    /// <summary>
    /// Gets a database group name.
    /// </summary>
    public override DbGroup DbGroup => DbGroup.Main;

    /// <summary>
    /// Called when the database need to get metadata about class's fields that should be stored.
    /// </summary>
    /// <param name="dbEngine">Current database engine.</param>
    /// <returns>Collection of fields names</returns>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return new[]
                    {
                        PathColumn,
                        DiskTypeColumn,
                        ParentIdColumn,
                        "Size",
                        CaseIdColumn,
                        "SmartRamEnabled",
                        TimeZoneIdColumn,
                        InformationIdColumn,
                        "DecryptionParametersId",
                        "EncryptionStatus",
                        ShowNestedDatasourcesColumn,
                        RootSourceLocationColumn
                    };
    }

    /// <summary>
    /// Called when the database need to get information about class's fields values that should be stored.
    /// </summary>
    /// <param name="dbEngine">Current database engine.</param>
    /// <returns>Collection of values</returns>
    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => new object[]
    {
        DeviceName(),
        DeviceType(),
        Port(),
        Size(),
        CaseId(),
        SmartRamEnabled(),
        TimeZoneId(),
        Index(),
        decryptionParametersId,
        EncryptionStatus(),
        ShowNestedDatasources(),
        Location()
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="DiskSource" /> class.
    /// </summary>
    public DiskSource()
    {
        showNestedDatasources = true;
        nestedDisks = new List<DiskSource>();
        // Id -1 marks a datasource not stored yet; Store inserts it as new because the Id is not
        // above zero.
        Id = -1;
        SmartRamEnabled(false);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DiskSource" /> class.
    /// </summary>
    /// <param name="caseRecord">A case record.</param>
    /// <param name="parentSource">A parent.</param>
    /// <param name="type">A device type.</param>
    /// <param name="sourcePath">A path.</param>
    /// <param name="diskInformation">An information.</param>
    public DiskSource(IHistoryRecord caseRecord, IVolume parentSource, DeviceType type, string sourcePath, IDiskInformation diskInformation = null)
        : this()
    {
        // Zero means no parent; GetParent and GetContact treat zero and below as absent.
        SetParentId(parentSource?.Id ?? 0);

        SetPath(sourcePath);
        DeviceType(type);
        // A dynamic disk descriptor's XML child is treated as a raw image rather than another
        // descriptor.
        if (parentSource != null && parentSource.DeviceType() == DiskDeviceKind.VMWareDynamicDiskDescriptor && TextUtil.EndsWith(sourcePath, ".xml")) {
            DeviceType(DiskDeviceKind.VMWareDynamicDiskDescriptorAsRawImage);
        }

        EncryptionStatus(EncryptionStatusKind.Undefined);
        CaseId(caseRecord.Id);
        
        // The root location must be set before loading information, because the information record
        // is created with it.
        Location(GetRootLocation(parentSource, diskInformation));
        LoadInformation(diskInformation);
    }

    /// <summary>
    /// Called when the class needed to initialize instance by the database reader data.
    /// </summary>
    /// <param name="dbEngine">Current database engine.</param>
    /// <param name="reader">Database reader to get values from.</param>
    /// <param name="additionalArg">Any additional argument.</param>
    /// <returns>
    /// self.
    /// </returns>
    protected override DiskSource InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        SetParentId(DataReaderExtensions2.GetInt(reader, "ParentId"));
        SetPath(DataReaderExtensions2.GetString(reader, "Path"));
        SetSize(DataReaderExtensions2.GetLong(reader, "Size"));
        DeviceType((DiskDeviceKind) DataReaderExtensions2.GetInt(reader, "DiskType"));
        Location((DiskLocation) DataReaderExtensions2.GetInt(reader, "RootSourceLocation"));
        CaseId(DataReaderExtensions2.GetInt(reader, "CaseId"));
        SmartRamEnabled(DataReaderExtensions2.GetBool(reader, "SmartRamEnabled"));
        TimeZoneId(DataReaderExtensions2.GetString(reader, TimeZoneIdColumn));
        InformationId(DataReaderExtensions2.GetInt(reader, "InformationId"));
        decryptionParametersId = DataReaderExtensions2.GetInt(reader, "DecryptionParametersId");
        EncryptionStatus((EncryptionStatusKind) DataReaderExtensions2.GetInt(reader, "EncryptionStatus"));
        SetShowNestedDatasources(DataReaderExtensions2.GetBool(reader, ShowNestedDatasourcesColumn));

        return this;
    }

    /// <summary>
    /// Builds the detailed information about the datasource from the given information and the information detected from the source.
    /// </summary>
    /// <param name="diskInformation">The given information.</param>
    private void LoadInformation(IDiskInformation diskInformation = null)
    {
        // Detection failures are logged and swallowed, so construction never fails because the
        // source cannot be read.
        SafeInvoker.RunFilteredWithLogger((IBasicLogger)GetLogger(), () => {
            var detectedInformation = DetectInformation();
            // With nothing detected and nothing given, information stays null and will later be
            // loaded from the database by InformationId.
            if (detectedInformation == null && diskInformation == null) {
                return;
            }

            // A non-blank given display name wins; the detected name is used only when the given
            // one is empty or white space.
            var displayName = diskInformation?.DisplayName;
            if (string.IsNullOrWhiteSpace(displayName)) {
                displayName = detectedInformation?.DisplayName;
            }

            // Detected properties overwrite given ones with the same key, for example given
            // {"A":"1"} and detected {"A":"2"} gives {"A":"2"}.
            var extendedParameters = diskInformation?.Properties ?? new Dictionary<string, string>();
            var detectedParameters = detectedInformation?.Properties;
            if (detectedParameters != null) {
                foreach (var keyValuePair in detectedParameters) {
                    extendedParameters[keyValuePair.Key] = keyValuePair.Value;
                }
            }

            information = DiskInformationBase.Create(displayName, extendedParameters, Location());
        }, null, null, false);
    }

    /// <summary>
    /// Sets additional parameters that were derived from the datasource encoding profile.
    /// </summary>
    /// <param name="additionalParameters">The additional parameters (to be passed to file system access methods).</param>
    public void LoadProperties(IReadOnlyDictionary<string, string> additionalParameters)
    {
        if (additionalParameters == null || !additionalParameters.Any()) {
            return;
        }

        var informationFromDisk = GetDiskInformation();
        // Without existing information a new record is built from the given parameters only,
        // keeping the current display name.
        if (informationFromDisk == null) {
            information = DiskInformationBase.Create(GetDisplayName(), additionalParameters, Location());
            return;
        }

        IDictionary<string, string> extendedParameters = informationFromDisk.Properties ?? new Dictionary<string, string>();

        // Given parameters overwrite existing properties with the same key.
        foreach (var keyValuePair in additionalParameters) {
            extendedParameters[keyValuePair.Key] = keyValuePair.Value;
        }

        information.SetProperties(extendedParameters);
    }

    /// <summary>
    /// Tries to detect the information about the datasource.
    /// </summary>
    /// <returns>An instance of IDiskInformation containing existing information about datasource</returns>
    private IDiskInformation DetectInformation()
    {
        if (DeviceType().IsITunesBackup()) {
            var backupInfo = new BackupInfo(GetLogger(), DeviceName());
            backupInfo.Load();
            return backupInfo;
        }

        if (Path.IsOfbArchive(DeviceName())) {
            var oxygenInformation = new OxygenBackupInformation(GetLogger(), DeviceName());
            oxygenInformation.Load();
            return oxygenInformation;
        }

        return DiskModel.DetectDeviceInformation(DeviceName());
    }

    /// <summary>
    /// Gets detailed information about the datasource (loaded from the database if not yet obtained).
    /// </summary>
    /// <returns>An instance of IDiskInformation containing datasource description</returns>
    public IDiskInformation GetDiskInformation()
    {
        // An information Id of zero or below means no stored record, so null is returned without a
        // database query.
        if (information != null || Index() <= 0) {
            return information;
        }

        // Any root location other than Undefined loads the Amazon-specific information type.
        return information = Location() == DiskLocation.Physical
            ? GetRepository().FindById<DiskInformationBase>(Index(), null)
            : GetRepository().FindById<AmazonDiskInformation>(Index(), null);
    }

    /// <summary>
    /// Gets the parent of this model.
    /// </summary>
    public IVolume GetParent() => Port() == 0 ? null : parent ?? (parent = GetRepository().FindById<DiskSource>(Port(), null));

    /// <summary>
    /// Gets the time zone of the datasource or, if not set, the time zone of the case.
    /// </summary>
    public TimeZoneInfo TimeZone()
    {
        if (!string.IsNullOrEmpty(TimeZoneId())) {
            // Throws if the stored time zone Id is unknown on this system; only an empty or null
            // Id falls back to the case time zone.
            return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId());
        }

        return DataContext().TimeZone();
    }

    public void SetTimeZone(TimeZoneInfo timeZone)
    {
        TimeZoneId(timeZone?.Id);
    }

    private static bool IsSourceAccessible(IVolume source, IVolume parentSource)
    {
        try {
            // Accessibility is decided by the topmost ancestor, since nested sources live inside
            // it.
            while (parentSource != null) {
                source = parentSource;
                parentSource = parentSource.GetParent();
            }

            var diskType = source.DeviceType();
            if (diskType == DiskDeviceKind.PhysicalDrive || diskType == DiskDeviceKind.Volume) {
                // Drives and volumes count as accessible only if a byte provider can be opened; it
                // is disposed at once.
                using (var byteProvider = source.Bytes()) {
                    return byteProvider != null;
                }
            }

            if (source.Location() == DiskLocation.Cloud) {
                return source.GetDiskInformation() is AmazonDiskInformation amazonInformation && amazonInformation.HasAccessKey();
            }

            // A path counts as accessible if it is either an existing file or an existing
            // directory.
            if (!File.Exists(source.DeviceName())) {
                return Directory.Exists(source.DeviceName());
            }

            return true;
        }
        catch (Exception exc) {
            if (GetLogger() != null) {
                if (GetLogger().IsTraceEnabled) {
                    GetLogger().LogError("Source '{0}' is not accessible", exc, source.DeviceName());
                }
                else {
                    ((IBasicLogger)GetLogger()).LogMessage("Source '{0}' is not accessible", source.DeviceName());
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Indicates whether it is possible to read binary data from datasource using byte provider
    /// </summary>
    /// <returns>True if it is possible to open byte provider on the datasource</returns>
    public bool IsMounted() => DeviceType().CanReadBinaryData();

    /// <summary>
    /// Returns byte provider on the datasource if possible
    /// </summary>
    /// <returns>IByteProvider instance (null if it is not possible to open the datasource reading mode)</returns>
    private IByteProvider OpenByteProvider() => DiskModel.OpenByteStream(CreateHandleDescription());

    /// <summary>
    /// Indicates whether datasource is a memory dump 
    /// </summary>
    /// <returns>True if datasource is a memory dump</returns>
    public bool IsRamDisk() => DeviceType().IsRamDisk();

    public bool IsLogicalImage() => DeviceType().IsLogicalImage();
    public bool IsBackupDisk() => DeviceType().IsBackupDisk();

    public bool IsEncrypted()
    {
        switch (DeviceType()) {
            case DiskDeviceKind.BlackberryBackup:
            case DiskDeviceKind.BlackberryProc:
            case DiskDeviceKind.DdExtProc:
            case DiskDeviceKind.SamsungCwmBackup:
            case DiskDeviceKind.TWRPImage:
            case DiskDeviceKind.AndroidBackup:
            case DiskDeviceKind.EncryptedBackup:
                return true;
        }

        return false;
    }

    public bool IsSupportedImage()
    {
        switch (DeviceType()) {
            case DiskDeviceKind.BlackberryBackup:
            case DiskDeviceKind.BlackberryProc:
            case DiskDeviceKind.DdExtProc:
            case DiskDeviceKind.SamsungCwmBackup:
            case DiskDeviceKind.EncryptedBackup:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns disk's decryption status.
    /// </summary>
    public EncryptionStatus EncryptionStatus() => encryptionStatus;

    /// <summary>
    /// Sets disk's decryption status.
    /// </summary>
    /// <param name="value">A disk's decryption status.</param>
    public void EncryptionStatus(EncryptionStatus value) => encryptionStatus = value;

    /// <summary>
    /// Creates a disk handle description.
    /// </summary>
    /// <returns>A newly created disk handle description.</returns>
    private DiskHandleDescription CreateHandleDescription()
    {
        var devicePath = DeviceName();
        if (DeviceType() == DiskDeviceKind.LogicalDrive) {
            // A logical drive path keeps only its first character as the drive letter, for example
            // "E:\data" becomes \\.\E:.
            devicePath = string.Format(DrivePathFormat, devicePath.FirstOrDefault());
        }

        var fileSystemItems = GetSnapshots()
            .Select(x => x.FileSystemInfo())
            .ToList();

        return new DiskHandleDescription(Id, devicePath, DeviceType(), GetDecryptionParameters(), fileSystemItems, GetDiskInformation());
    }

    /// <summary>
    /// Creates a disk handle on the datasource.
    /// </summary>
    /// <returns>A newly created disk handle, if it was created successfully; otherwise <c>null</c>.</returns>
    public IDiskHandle Handle()
    {
        var self = this;
        var diskHandleDescription = self.CreateHandleDescription();
        var openDiskHandle = DiskModel.OpenDiskHandle(diskHandleDescription);
        if (openDiskHandle == null) {
            return null;
        }

        // Decryption setup errors are filtered so the handle is still returned, possibly still
        // encrypted.
        SafeInvoker.RunFiltered(() => self.ConfigureHandle(openDiskHandle), null, null);
        return openDiskHandle;
    }

    /// <summary>
    /// Configures a disk handle by the stored decryption secrets of the volumes and partitions of the disk.
    /// </summary>
    /// <param name="handle">A disk handle.</param>
    private void ConfigureHandle(IDiskHandle handle)
    {
        IBasicLogger basicLogger = AppServices.SecondaryStore;
        foreach (IVolumeInfo2 volume in GetPartitions()) {
            var volumeInfo = volume.NativeInfo();
            var volumeDecryption = volume.Decryption;
            // If the whole volume cannot be decrypted its partitions are skipped, since they
            // cannot be reached.
            if (volumeDecryption != null &&
                DiskModel.SetWholeDriveEncryptionPwd(handle, ref volumeInfo, volumeDecryption, out _) == EncryptionStatusKind.Encrypted) {
                basicLogger.LogError(
                    "Cannot decrypt volume {0}:{1}:{2} on source {3} with the stored credentials",
                    volume.Label, volume.Offset, volume.SystemType, DeviceName());
                continue;
            }

            foreach (var partition in volume.Volumes.OfType<VolumePartition2>()) {
                var partitionDecryption = partition.DecryptionParameters();
                if (partitionDecryption == null) {
                    continue;
                }

                var partitionInfo = partition.ToNative();
                if (DiskModel.SetVolumePartitionPassword(handle, partitionInfo, partitionDecryption, out _) == EncryptionStatusKind.Encrypted) {
                    basicLogger.LogError(
                        "Cannot decrypt partition {0}:{1}:{2} on source {3} with the stored credentials",
                        partition.Capacity(), partition.Length(), volume.SystemType, DeviceName());
                }
            }
        }
    }

    /// <summary>
    /// Creates a byte provider on the disk raw image of this datasource.
    /// </summary>
    /// <returns>A newly created byte provider.</returns>
    public IByteProvider Bytes() => OpenByteProvider();

    /// <summary>
    /// Gets a display name of the datasource.
    /// </summary>
    /// <returns>A display name of the datasource.</returns>
    public string GetDisplayName()
    {
        var informationFromDisk = information ?? GetDiskInformation();
        if (informationFromDisk != null && !string.IsNullOrEmpty(informationFromDisk.DisplayName)) {
            return informationFromDisk.DisplayName;
        }

        switch (DeviceType()) {
            case DiskDeviceKind.PhysicalDrive:
            case DiskDeviceKind.Volume:
                return DeviceName();
        }

        // Paths longer than a drive root such as "C:\" show only their file name; short roots show
        // the full path.
        if (DeviceName().Length > @"C:\".Length) {
            return Path.GetFileName(DeviceName());
        }

        return DeviceName();
    }

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
        if (obj == null) {
            return false;
        }

        // Any IVolume with the same Id is equal, matching the Id-based hash code; unsaved
        // datasources all share Id -1.
        return !(obj is IVolume volume) ? base.Equals(obj) : Id == volume.Id;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    public override int GetHashCode() => Id.GetHashCode();

    private IReadOnlyCollection<IVolume> FilterChildren(Func<IVolume, bool> filter, out bool allMatched)
    {
        IReadOnlyList<IVolume> datasourceModels;
        if (filter != null) {
            var flag = true;
            // The filter is run on every child even after one fails, because Where must still
            // yield every match; the flag only records whether all of them passed.
            datasourceModels = GetChildDisks().Where(datasourceModel => {
                var flag2 = filter(datasourceModel);
                flag &= flag2;
                return flag2;
            }).ToList();
            allMatched = flag;
        }
        else {
            datasourceModels = GetChildDisks();
            allMatched = true;
        }

        return datasourceModels;
    }

    /// <summary>
    /// Deletes the data of this datasource and of its child datasources that fit the filter.
    /// </summary>
    /// <param name="filter">A filter for child datasources. If it is <c>null</c> then all child datasources are processed.
    /// If some child does not fit the filter, the datasource record itself is kept.</param>
    /// <param name="log">The logging action that will be executed in order to log the deletion process.</param>
    public PartitionNode Scan(Func<IVolume, bool> filter = null, Action log = null)
    {
        // The filter is applied first so that the parent's own record is deleted only when every
        // child matched it; one child outside the filter keeps the parent row in place.
        var childDisks = FilterChildren(filter, out var allMatched);
        // The parent's data is deleted before the children are visited, and children are taken
        // from the database, so they must be listed before their parent row goes away.
        var retVal = DeleteData(allMatched, log);
        foreach (IVolume child in childDisks) {
            // Children get no log action, so only the top datasource reports its own deletion.
            child.Scan(filter, null);
        }

        return retVal;
    }

    public PartitionNode DeleteData(bool deleteSource, Action log = null)
    {
        if (deleteSource) {
            // The log action runs only when the record itself is deleted, and a failing log action
            // is filtered so it cannot stop the deletion.
            GetRepository().DeleteByKeys(TableName, IdColumnName, new DiskSource[] { this });
            if (log != null) {
                SafeInvoker.RunFiltered(log, null, null);
            }

            DiskAnalysisSettings.DeleteOptions(Id);
        }

        PartitionNode retVal = new PartitionNode(this);
        // Profile data is cleared through each profile before the Profile rows are deleted below,
        // while the profiles can still be enumerated.
        foreach (IProfile profile in GetProfiles()) {
            profile.DeleteAllData(null);
            profile.BeforeDelete();
        }

        string diskCondition = ResourceLookup.Equal("DiskId", Id);
        string contactCondition = diskCondition;
        string overviewCondition = diskCondition;
        // When the datasource record itself is kept, the owner contact and some overview counters
        // are kept too, so these conditions add extra clauses to the plain disk condition.
        if (!deleteSource) {
            contactCondition = ResourceLookup.And(contactCondition, ResourceLookup.Not(ResourceLookup.Equal("OriginId", 6)));
            overviewCondition = ResourceLookup.And(overviewCondition, ResourceLookup.Not(ResourceLookup.And(ResourceLookup.Equal("OverviewTypeId", 4), ResourceLookup.LessThanOrEqual("ProfileId", 0))));
        }

        GetRepository().DeleteByKeys("Profile", "DiskId", new DiskSource[] { this });
        GetRepository().DeleteWhere("Contact", contactCondition);
        GetRepository().DeleteWhere("MalwareAnalysisResult", diskCondition);

        // Structural rows (file systems, volumes, partitions, information) are removed only
        // together with the datasource record; otherwise a kept source would lose its layout.
        if (deleteSource) {
            GetRepository().DeleteWhere("Snapshot", diskCondition);
            GetRepository().DeleteWhere("FileSystem", diskCondition);
            // Partitions are selected through their volumes, so this must run before the Volume
            // rows are deleted, or the subquery would find no volumes.
            GetRepository().DeleteWhere("VolumePartition", ResourceLookup.In("VolumeId", string.Format("SELECT Id FROM Volume WHERE DiskId = {0}", Id)));
            GetRepository().DeleteWhere("Volume", diskCondition);
            GetRepository().DeleteWhere("DiskInformation", ResourceLookup.Equal(IdColumnName, Index()));
        }

        SearchRequest.DeleteByDiskId(Id);
        CrossCaseAlertIndexRecord.DeleteItemsByDisk(Id);
        AlertItemRecord.DeleteRecordsByKey(Id);
        // Overview counts and file hashes are held by a different session than the main
        // repository, so they are not part of its deletions.
        AppServices.GetNetworkFilter().ModelHelper.DeleteWhere("OverviewCount", overviewCondition);
        AppServices.GetNetworkFilter().ModelHelper.DeleteWhere("FileHashEntry", diskCondition);

        return retVal;
    }

    /// <summary>
    /// Gets a registered owner for datasource defined by an identifier.
    /// </summary>
    /// <param name="diskId">A datasource identifier.</param>
    /// <returns>Gets a registered owner; null if the contact was not found.</returns>
    public static Contact GetContact(int diskId)
    {
        // Ids of zero or below never have an owner, so no query is made.
        if (diskId <= 0) {
            return null;
        }

        return GetRepository().FindFirst<Contact>(GetContactCondition(diskId), null);
    }

    /// <summary>
    /// Gets a condition for the owner contact of a datasource.
    /// </summary>
    /// <returns>A contact condition.</returns>
    private static string GetContactCondition(int diskId)
    {
        return ResourceLookup.And(ResourceLookup.Equal("OriginId", 6), ResourceLookup.Equal("DiskId", diskId));
    }

    /// <summary>
    /// Stores this datasource and its related data in the database.
    /// </summary>
    public void Save()
    {
        var evidenceWriter = new EvidenceWriter();
        using (evidenceWriter) {
            // The owner is looked up by the parent Id, so a top-level datasource (parent 0) gets
            // null as previous owner.
            var registeredOwner = GetContact(Port());
            GetSession().RunWithTransaction(delegate(IDbTransaction transaction) {
                Store(transaction, evidenceWriter, registeredOwner);
            });
        }
    }

    /// <summary>
    /// Stores this datasource, its information, decryption secret, file systems, volumes and nested datasources.
    /// </summary>
    /// <param name="transaction">A database working transaction.</param>
    /// <param name="writer">An evidence writer.</param>
    /// <param name="previousOwner">The owner of the parent datasource.</param>
    private void Store(IDbTransaction transaction, EvidenceWriter writer, Contact previousOwner)
    {
        // Information is stored before the datasource row so that its new Id can be written into
        // InformationId, which is one of the stored fields.
        if (information != null) {
            if (information.Id > 0) {
                GetRepository().InsertEntityInTransaction(transaction, information);
            }
            else {
                GetRepository().InsertEnumerableInTransaction(transaction, new DiskInformationBase[] { information });
                // A new information record gets its Id on insert; copying it here links the
                // datasource row to it.
                InformationId(information.Id);
            }
        }

        // Decryption parameters are always inserted as a new record, and the new Id replaces the
        // stored reference.
        if (DecryptionParameters() != null) {
            GetRepository().InsertEnumerableInTransaction(transaction, new DecryptionParametersRecord[] { DecryptionParameters() });
            decryptionParametersId = DecryptionParameters().Id;
        }

        Contact contact;
        // An Id above zero means the datasource already has a row: it is updated and its existing
        // owner contact is reused instead of creating a second one.
        if (Id > 0) {
            GetRepository().InsertEntityInTransaction(transaction, this);
            contact = GetContact(Id);
        }
        else {
            GetRepository().InsertEnumerableInTransaction(transaction, new DiskSource[] { this });
            // A new datasource gets its owner contact only after its own insert, because the
            // contact needs the datasource Id.
            contact = CreateOwner(transaction, previousOwner, information);
            writer.SaveContacts(new Contact[] { contact });
        }

        if (snapshots != null) {
            foreach (FileSystemRecord snapshot in snapshots) {
                // Child records get this datasource's Id only now, since a new datasource has no
                // Id before the insert above.
                snapshot.SetDiskId(Id);
                snapshot.Save(transaction, true);
            }
        }

        if (partitions != null) {
            foreach (VolumeRecord partition in partitions) {
                partition.SetDiskId(Id);
                partition.SaveWithPartitions(transaction, true);
            }
        }

        if (nestedDisks != null) {
            foreach (var nestedDisk in nestedDisks) {
                nestedDisk.SetParentId(Id);
                // Nested datasources are stored recursively in the same transaction, and this
                // datasource's owner becomes their previous owner.
                nestedDisk.Store(transaction, writer, contact);
            }
        }

        // The added lists are cleared after storing so that a second Save does not insert the same
        // children again.
        snapshots = null;
        partitions = null;
        nestedDisks = null;
    }

    /// <summary>
    /// Updates the disk decryption status and secret.
    /// </summary>
    /// <param name="status">A disk decryption status.</param>
    /// <param name="parameters">A disk decryption secret.</param>
    public void SetEncryption(EncryptionStatus status, IDecryptionParameters parameters)
    {
        GetSession().RunWithTransaction(delegate(IDbTransaction transaction) {
            SaveEncryption(transaction, status, parameters);
        });
    }

    /// <summary>
    /// Updates the disk decryption status and secret in the specific transaction.
    /// </summary>
    /// <param name="transaction">A database transaction.</param>
    /// <param name="status">A disk decryption status.</param>
    /// <param name="parameters">A disk decryption secret.</param>
    public void SaveEncryption(IDbTransaction transaction, EncryptionStatus status, IDecryptionParameters parameters)
    {
        var self = this;
        self.EncryptionStatus(status);
        // A new parameters record is always inserted; the old one is not updated in place.
        var cryptoSecretInfo = new DecryptionParametersRecord(parameters);
        self.DecryptionParameters(cryptoSecretInfo);
        var schemaManager = GetRepository();
        schemaManager.InsertEnumerableInTransaction(transaction, new DecryptionParametersRecord[] { cryptoSecretInfo });
        schemaManager.InsertFieldValues(transaction, self, new[] { "DecryptionParametersId", "EncryptionStatus" },
            new object[] { cryptoSecretInfo.Id, (int) status });
    }

    /// <summary>
    /// Updates the indicator whether nested datasources should be shown.
    /// </summary>
    /// <param name="value">The indicator whether nested datasources should be shown.</param>
    public void SetMounted(bool value)
    {
        SetShowNestedDatasources(value);
        // Only this column is written, and the write is queued rather than done at once.
        GetRepository().QueueInsert(this, new[] { ShowNestedDatasourcesColumn }, new object[] { ShowNestedDatasources() });
    }

    /// <summary>
    /// Updates the disk path.
    /// </summary>
    /// <param name="value">A path.</param>
    public void SetLabel(string value)
    {
        SetPath(value);
        // Only the path column is written, and the write is queued rather than done at once.
        GetRepository().QueueInsert(this, new[] { PathColumn }, new object[] { DeviceName() });
    }

    /// <summary>
    /// Gets all descendant datasources of this datasource.
    /// </summary>
    /// <returns>All descendant datasources.</returns>
    public IReadOnlyList<IVolume> Children()
    {
        var list = new List<IVolume>();
        foreach (var child in GetChildDisks()) {
            list.Add(child);
            // Descendants are listed depth first: each child is followed by all of its own
            // descendants.
            list.AddRange(child.Children());
        }

        return list;
    }

    /// <summary>
    /// Gets the volumes added to this datasource.
    /// </summary>
    /// <returns>The volumes added to this datasource.</returns>
    public IReadOnlyList<IVolumeInfo2> Partitions()
    {
        return partitions ?? new List<VolumeRecord>();
    }

    /// <summary>
    /// Adds a volume to this datasource.
    /// </summary>
    /// <param name="partition">A volume.</param>
    public void AddPartition(VolumeRecord partition)
    {
        if (partitions == null) {
            partitions = new List<VolumeRecord>();
        }

        partitions.Add(partition);
    }

    /// <summary>
    /// Gets the file systems added to this datasource.
    /// </summary>
    /// <returns>The file systems added to this datasource.</returns>
    public IReadOnlyList<IDisk> Disks()
    {
        return snapshots ?? new List<FileSystemRecord>();
    }

    /// <summary>
    /// Adds a file system to this datasource.
    /// </summary>
    /// <param name="snapshot">A file system.</param>
    public void AddSnapshot(FileSystemRecord snapshot)
    {
        if (snapshots == null) {
            snapshots = new List<FileSystemRecord>();
        }

        snapshots.Add(snapshot);
    }

    /// <summary>
    /// Gets the nested datasources added to this datasource.
    /// </summary>
    /// <returns>The nested datasources added to this datasource.</returns>
    public IReadOnlyList<IVolume> Parents()
    {
        return nestedDisks ?? new List<DiskSource>();
    }

    /// <summary>
    /// Adds a nested datasource to this datasource.
    /// </summary>
    /// <param name="disk">A nested datasource.</param>
    public void AddChild(DiskSource disk) {
        if (nestedDisks == null) {
            nestedDisks = new List<DiskSource>();
        }

        nestedDisks.Add(disk);
    }

    /// <summary>
    /// Removes a nested datasource from this datasource.
    /// </summary>
    /// <param name="disk">A nested datasource.</param>
    public void RemoveChild(DiskSource disk)
    {
        var index = nestedDisks?.FindIndex(x => ReferenceEquals(x, disk) || (x.Id > 0 && x.Equals(disk))) ?? -1;
        if (index >= 0) {
            nestedDisks.RemoveAt(index);
        }
    }

    /// <summary>
    /// Creates and stores the owner contact of this datasource in the specific database transaction.
    /// </summary>
    /// <param name="transaction">A database transaction.</param>
    /// <param name="previousOwner">The owner of the parent datasource.</param>
    /// <param name="diskInformation">An additional information source.</param>
    /// <returns>A created datasource owner.</returns>
    private Contact CreateOwner(IDbTransaction transaction, Contact previousOwner, DiskInformationBase diskInformation)
    {
        var str = GetDisplayName();
        var str2 = string.Empty;
        if (diskInformation != null) {
            str2 = diskInformation.PhoneNumber;
            // A non-empty phone number from the information replaces the display name as the
            // contact name.
            if (!string.IsNullOrEmpty(str2)) {
                str = str2;
            }
        }

        var owner = new Contact(str, Id, previousOwner)
        {
            NotStoredArtifactPath = CarvedArtifacts.ResolveDisk(this)
        };

        if (diskInformation != null) {
            owner.Phone1 = TextHelpers.SanitizeText(str2);
        }

        // The owner is inserted in the same transaction as the datasource, so both are rolled back
        // together.
        GetRepository().InsertEnumerableInTransaction(transaction, new Contact[] { owner });
        ArtifactEntry.SaveItem(AppServices.GetPrimaryFilter(), transaction, owner);
        return owner;
    }

    /// <summary>
    /// Gets a root location depended on the parent datasource and the disk information.
    /// </summary>
    /// <param name="parentSource">A parent datasource model.</param>
    /// <param name="diskInformation">A datasource information.</param>
    /// <returns>A root location.</returns>
    private static DiskLocation GetRootLocation(IVolume parentSource, IDiskInformation diskInformation)
    {
        if (parentSource != null) {
            // Nested datasources always inherit the root location of their parent, whatever their
            // own information says.
            return parentSource.Location();
        }

        // Only a top-level source with Amazon information is located in Amazon S3.
        return diskInformation is AmazonDiskInformation ? DiskLocation.Cloud : DiskLocation.Physical;
    }

}
