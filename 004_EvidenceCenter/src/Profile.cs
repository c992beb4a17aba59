/*
 * Represents one evidence source (a profile) as a row of the shared "Profile" table, and turns the
 * files it finds into DbFile artifacts. When a row is read, the stored ProfileTypeId picks the
 * subclass to build. The columns common to every profile are then copied onto that instance.
 * BuildDbFile turns an EvidenceFile into a DbFile, choosing the DbFile subclass from the detected
 * category and naming the file from its label, location or FileInfo. Origin files that are not yet
 * stored are collected per path in a concurrent dictionary. SaveNotStoredFiles later inserts them
 * in one transaction. Case, disk and partition records are loaded lazily by id, and equality
 * matches by Id once both sides are saved, otherwise by path, disk, partitions and fields specific
 * to the history type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Fennetor.Core.DataModel;
using Fennetor.Core.DataModel.Profile;
using Fennetor.Core.Logging;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Browser;
using EvidenceCenter.DataModel.Cloud;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.Registry;
using EvidenceCenter.DataModel.SystemFiles;
using EvidenceCenter.DataModel.SystemFiles.Mac;
using EvidenceCenter.Helpers;
using Fennetor.IO;
using FileInfo = Fennetor.IO.FileInfo;
using Directory = Fennetor.IO.Directory;

/// <summary>
/// Implements both IProfile interfaces and IKeyAbstraction. KeyAbstractionType always reports
/// Profile, so key-based deletes can target profiles through the same abstraction.
/// </summary>
public class Profile : DiskBackedEntity<Profile>, IEquatable<IProfile>, IProfile, Fennetor.Core.DataModel.Profile.IProfile, IKeyAbstraction {
    /// <summary>
    /// Fallback name SaveAttachment uses when the attachment's own name is blank. It replaces both
    /// the label and the file name.
    /// </summary>
    private const string ATTACHMENT = "Attachment";
    /// <summary>
    /// Also serves as TableName, so every profile subclass reads and writes the same table.
    /// </summary>
    public const string ProfileColumnName = "Profile";
    public const string StatusColumnName = "Status";

    public const string PartitionIdColumnName = "PartitionId";

    public const string HistoryTypeColumnName = "HistoryType";

    /// <summary>
    /// The stored column name differs from the IsCarved property name. Reads and writes both go
    /// through this constant so they stay aligned.
    /// </summary>
    public const string IsCarvedColumnName = "IsCarvedProfile";
    public const string ClientTypeIdColumnName = "ClientTypeId";
    public const string DataTypeInfoIdColumnName = "DataTypeInfoId";
    /// <summary>
    /// Column backing the ShowContacts property, written in GetSpecificFieldsToStore and read back
    /// in InitializeSpecificByReader.
    /// </summary>
    public const string ShowContactsColumnName = "ShowContactsWithoutHistory";

    #region Common profile fields

    /// <summary>
    /// Strategy that located this profile. It is set by the strategy constructor, or on the first
    /// GetAnalyzerOptions call through AppServices.MapProfile.
    /// </summary>
    private IProfileSearchStrategy fileSystemInspectorOptions;

    private int partitionId;

    private int volumePartitionId;
    private int caseId;
    private bool showContacts;
    private long offset;
    private long length;
    private int selectedItem;
    private ProfileHistoryStatus status;
    /// <summary>
    /// Cache behind Case. InitializeSpecificByReader may fill it from additionalArg, which saves a
    /// lookup by CaseId.
    /// </summary>
    private IHistoryRecord @case;
    /// <summary>
    /// Cache behind Disk, filled on first access or directly by the volume constructor. A null
    /// lookup result is not cached, so each later access queries again.
    /// </summary>
    private IVolume disk;
    /// <summary>
    /// Cache behind VolumePartition, loaded by VolumePartitionId on first non-null lookup.
    /// </summary>
    private IPartition volumePartition;
    /// <summary>
    /// Cache behind Partition, loaded by PartitionId on first non-null lookup.
    /// </summary>
    private IDisk partition;
    private int dataTypeInfoId;
    private int clientTypeId;
    private string hash;
    private string timeZoneId;
    private bool locked;
    private string displayName;
    private DateTime dateTime;
    private string comments;
    private string lastExtractionLog;
    private SortKind encryptedDataStatus;
    private bool isCarved;
    #endregion

    #region Common to all Profiles
    /// <summary>
    /// History types IsSupportedHistoryType accepts without looking at the client type id. This is
    /// the first check it makes.
    /// </summary>
    public static readonly IReadOnlyCollection<HistoryType> artifactHistoryTypes = new HashSet<HistoryType>
    {
        HistoryType.Images,
        HistoryType.Audio,
        HistoryType.Documents,
        HistoryType.Videos,
        HistoryType.Telephony,
        HistoryType.WindowsTimelineGlobalUserHistory,
        HistoryType.GeoLocation,
        HistoryType.BusinessContacts
    };

    /// <summary>
    /// Throws ArgumentNullException for a null fileInfo. The EvidenceFile is disposed only after
    /// BuildDbFile returns, so everything BuildDbFile reads from it, including its data stream,
    /// must be consumed inside that call.
    /// </summary>
    public DbFile CreateDbFile(FileInfo fileInfo, ArtifactCategory? category = null, string contentType = null, string location = null, string label = null) {
        if (fileInfo == null) {
            throw new ArgumentNullException("fileInfo");
        }
        using (var evidenceFile = EvidenceFile.OpenFile(fileInfo, category, contentType, location, label)) {
            return BuildDbFile(evidenceFile);
        }
    }

    /// <summary>
    /// Forwards with no explicit category and no location, so GetCategory falls back to the content
    /// description or Option255.
    /// </summary>
    public DbFile CreateDbFile(FileInfo fileInfo, string contentType, string label) {
        return CreateDbFile(fileInfo, null, contentType, null, label);
    }

    /// <summary>
    /// Forwards with no data bytes, no category and the Data item type, leaving location null.
    /// </summary>
    public DbFile CreateDbFile(string filePath, string contentType, string label) {
        return CreateDbFile(filePath, null, contentType, null, CaseDataItemType.Data, null, label);
    }

    /// <summary>
    /// The optional data bytes and item type go to EvidenceFile.OpenPath. Whatever data stream it
    /// then reports is stored by ApplyDataStream inside BuildDbFile. Throws ArgumentNullException
    /// for a null filePath.
    /// </summary>
    public DbFile CreateDbFile(string filePath, ArtifactCategory? category = null, string contentType = null, byte[] data = null,
        CaseDataItemType itemType = CaseDataItemType.Data, string location = null, string label = null) {
        if (filePath == null) {
            throw new ArgumentNullException("filePath");
        }
        using (var evidenceFile = EvidenceFile.OpenPath(filePath, category, contentType, data, itemType, location, label)) {
            return BuildDbFile(evidenceFile);
        }
    }

    /// <summary>
    /// The DbFile is attached to this profile before its name, path, mode and size are filled. The
    /// label wins as FileName. Without a label, the last path part of the location is used, or else
    /// FileInfo.Name, trimmed by FileTypeResolver. For example, with no label and location
    /// "C:\x\photo.jpg", FileName becomes "photo.jpg".
    /// </summary>
    private DbFile BuildDbFile(EvidenceFile evidenceFile) {
        ArtifactCategory category = GetCategory(evidenceFile);
        DbFile dbFile = CreateDbFileForCategory(category);
        DbFileExtensions.AttachToProfile(dbFile, this);
        bool hasLabel = !string.IsNullOrEmpty(evidenceFile.GetLabel());
        bool hasLocation = !string.IsNullOrEmpty(evidenceFile.GetLocation());
        FileInfo fileInfo = evidenceFile.GetFile();

        string fileName;
        if (hasLabel) {
            fileName = evidenceFile.GetLabel();
        } else {
            // With neither label nor location, a null fileInfo makes GetRequiredFileName throw
            // ArgumentException.
            string source = hasLocation ? evidenceFile.GetLocation() : GetRequiredFileName(fileInfo);
            fileName = FileTypeResolver.TrimWhitespace(PathHelper.GetFileNameFromPath(source));
        }
        dbFile.FileName = fileName;
        // FilePath takes the location even when it is empty or null. ApplyDataStream may later
        // replace it with a case-folder relative path.
        dbFile.FilePath = evidenceFile.GetLocation();

        // A file that does not exist gets Missing, and no metadata is loaded for it.
        if (!evidenceFile.GetExists()) {
            dbFile.ArtifactFileMode = ArtifactFileMode.Missing;
        } else {
            if (fileInfo != null) {
                dbFile.LoadFileMetadata(fileInfo);
            }
            // An existing file with a location is marked Original and gets its
            // NotStoredArtifactPath resolved. An existing file without a location keeps the mode
            // its constructor gave it.
            if (hasLocation) {
                dbFile.ArtifactFileMode = ArtifactFileMode.Original;
                dbFile.NotStoredArtifactPath = CarvedArtifacts.ResolveDbFile(dbFile);
            }
        }

        // A data stream is applied whether or not the file exists. The exists flag keeps an
        // existing file from being copied into the case folder.
        if (evidenceFile.GetDataStream() != null) {
            ApplyDataStream(dbFile, evidenceFile.GetDataStream(), evidenceFile.GetExists());
        }
        return dbFile;
    }

    /// <summary>
    /// Used only when there is neither a label nor a location. A null fileInfo leaves nothing to
    /// name the file by, so this throws ArgumentException.
    /// </summary>
    private static string GetRequiredFileName(FileInfo fileInfo) {
        if (fileInfo == null) {
            throw new ArgumentException("Insufficient information to create DbFile");
        }
        return fileInfo.Name;
    }

    /// <summary>
    /// The category is chosen in priority order: an explicit format, then the type inferred from
    /// the location's file name, then detection from the description, else Option255. An Option255
    /// result from the path is treated as unknown and falls through to the description check.
    /// </summary>
    private static ArtifactCategory GetCategory(EvidenceFile evidenceFile) {
        ArtifactCategory? format = evidenceFile.GetFormat();
        if (format.HasValue) {
            return evidenceFile.GetFormat().Value;
        }
        string location = evidenceFile.GetLocation();
        if (!string.IsNullOrEmpty(location)) {
            ArtifactCategory category = FileTypeResolver.GetFileTypeByPath(Fennetor.IO.Path.GetFileName(location));
            if (category != ArtifactCategory.Option255) {
                return category;
            }
        }
        string description = evidenceFile.GetDescription();
        if (!string.IsNullOrEmpty(description)) {
            return FileTypeResolver.DetectFileType(description);
        }
        return ArtifactCategory.Option255;
    }

    /// <summary>
    /// Categories Option2, Option1, Option5 and Option15 get the Document, Picture, Video and Audio
    /// subclasses. Every other category gets a plain DbFile that carries the category value.
    /// </summary>
    private DbFile CreateDbFileForCategory(ArtifactCategory category) {
        switch (category) {
            case ArtifactCategory.Option2:
                return new EvidenceCenter.DataModel.Document.Document(this);
            case ArtifactCategory.Option1:
                return new Picture(this);
            case ArtifactCategory.Option5:
                return new EvidenceCenter.DataModel.Video.Video(this);
            case ArtifactCategory.Option15:
                return new EvidenceCenter.DataModel.Audio.Audio(this);
            default:
                return new DbFile(this, category);
        }
    }

    /// <summary>
    /// Size is taken from the byte array's length. The mode switches to CaseFolder only when
    /// keepFileMode is false. A Picture has its dimensions read from the same stream before
    /// CaseStorage.SaveStream stores the bytes. Throws ArgumentNullException for null data.
    /// </summary>
    public void SetFileData(DbFile dbFile, byte[] data, bool keepFileMode = true) {
        if (data == null) {
            throw new ArgumentNullException("data");
        }
        using (var stream = new Fennetor.IO.MemoryStream(data)) {
            dbFile.FileSizeInBytes = stream.Length;
            if (!keepFileMode) {
                dbFile.ArtifactFileMode = ArtifactFileMode.CaseFolder;
            }
            var picture = dbFile as Picture;
            if (picture != null) {
                ImageSizeReader.SetPictureSize(picture, stream);
            }
            CaseStorage.SaveStream(dbFile, stream);
        }
    }

    /// <summary>
    /// When the file does not already exist, the stream is written into the case folder and
    /// FilePath becomes the returned relative path, with mode CaseFolder. When it does exist, only
    /// the size and picture dimensions are set. Throws ArgumentNullException for null
    /// contentParams.
    /// </summary>
    private void ApplyDataStream(DbFile dbFile, CaseDataStream contentParams, bool exists = false) {
        if (contentParams == null) {
            throw new ArgumentNullException("contentParams");
        }
        dbFile.FileSizeInBytes = contentParams.GetStream().Length;
        if (!exists) {
            FilePathPair pathPair = CaseStorage.CreateCaseItemFromStream(this, contentParams.GetItemType(), contentParams.GetName(), contentParams.GetStream());
            dbFile.ArtifactFileMode = ArtifactFileMode.CaseFolder;
            dbFile.FilePath = pathPair.RelativeFilePath.Value;
        }
        var picture = dbFile as Picture;
        if (picture != null) {
            ImageSizeReader.SetPictureSize(picture, contentParams.GetStream());
        }
    }

    public void SaveAttachment(IAttachmentHost host, Attachment attachment, string defaultName, string extraType = "") {
        string name = attachment.Name;
        // A non-blank defaultName is used as the file name. Otherwise the attachment's own name is
        // used.
        string fileName = string.IsNullOrWhiteSpace(defaultName) ? name : defaultName;
        // A blank attachment name overrides defaultName as well. For example, name "" with
        // defaultName "a.pdf" gives fileName "Attachment".
        if (string.IsNullOrWhiteSpace(name)) {
            name = ATTACHMENT;
            fileName = name;
        }
        // The content type is the first of Signature and extraType that TextUtil.FirstWithText
        // accepts. Without one, the category comes from the name's extension, and with one, from
        // the content type.
        string contentType = TextUtil.FirstWithText(true, new string[] { attachment.Signature, extraType });
        ArtifactCategory category = string.IsNullOrWhiteSpace(contentType)
            ? FileTypeResolver.GetFileTypeByPath(name)
            : FileTypeResolver.DetectFileType(contentType);
        byte[] data = attachment.ReadData();
        // The name is passed as the label, so BuildDbFile uses it as FileName, and fileName serves
        // only as the path handed to EvidenceFile.OpenPath.
        DbFile dbFile = CreateDbFile(fileName, category, contentType, data, CaseDataItemType.Data, null, name);
        // The recorded size comes from attachment.Flags and replaces the length BuildDbFile set
        // from the data.
        dbFile.FileSizeInBytes = (long)attachment.Flags;
        host.AttachFile(dbFile);
    }

    /// <summary>
    /// Resolved through AppServices on every access, so ModelHelper and SqlExpression always follow
    /// the current primary session.
    /// </summary>
    protected static IDatabaseSession DbInstance {
        get {
            return AppServices.GetPrimaryFilter();
        }
    }
    protected static SqlRepository ModelHelper {
        get {
            return DbInstance.ModelHelper;
        }
    }
    protected static SqlExpressionBuilder SqlExpression {
        get {
            return DbInstance.SqlExpression;
        }
    }

    private string file;

    /// <summary>
    /// The profile's location on the evidence source. ExistsOnDisk checks it on disk,
    /// EqualsProfiles compares it for unsaved profiles, and it is stored in the "Path" column.
    /// </summary>
    public string Path {
        get {
            return file;
        } set {
            file = value;
        }
    }

    public int CaseId {
        get { return caseId;} set { caseId = value; }
    }

    public int PartitionId {
        get { return partitionId; }set { partitionId = value; }
    }

    public int VolumePartitionId {
        get { return volumePartitionId; } set { volumePartitionId = value; }
    }

    /// <summary>
    /// Explicit IProfile member that reads the id kept by the base class through GetDiskId. The
    /// volume constructor sets it with SetDiskId.
    /// </summary>
    int IProfile.DiskId
    {
        get { return GetDiskId(); }
    }

    public bool ShowContacts {
        get { return showContacts; } set { showContacts = value; }
    }

    public long Offset {
        get { return offset; } set { offset = value; }
    }

    public long Length {
        get { return length; } set { length = value; }
    }

    public int SelectedItem  {
        get { return selectedItem; } set { selectedItem = value; }
    }

    public ProfileHistoryStatus HistoryStatus {
        get { return status; } set { status = value; }
    }

    public Encoding Encoding { get; private set; }

    /// <summary>
    /// Loaded by CaseId on the first access that finds no cached record. RemoveFromFile relies on
    /// it to locate the case folder.
    /// </summary>
    public IHistoryRecord Case {
        get {
            if (@case == null) {
                @case = ModelHelper.FindById<CaseRecord>(CaseId, null);
            }
            return @case;
        }
    }

    public IVolume Disk {
        get {
            if (disk == null) {
                disk =
                    ModelHelper.FindById<DiskSource>(
                        GetDiskId(), null);
            }
            return disk;
        }
    }

    public IPartition VolumePartition {
        get {
            if (volumePartition == null) {
                volumePartition =
                    ModelHelper.FindById<VolumePartition2>(
                        VolumePartitionId, null);
            }
            return volumePartition;
        }
    }

    public IDisk Partition {
        get {
            if (partition == null) {
                partition =
                    ModelHelper.FindById<FileSystemRecord>(
                        PartitionId, null);
            }
            return partition;
        }
    }

    /// <summary>
    /// Casts ProfileTypeId, which throws NotImplementedException unless a subclass overrides it.
    /// </summary>
    public ProfileType ProfileType {
        get {
            return (ProfileType)ProfileTypeId;
        }
    }

    public KeyAbstractionType KeyAbstractionType {
        get { return KeyAbstractionType.Profile; }
    }

    /// <summary>
    /// The base class reports Undefined. EqualsProfiles treats Undefined like any unlisted type and
    /// returns false once the Ids cannot decide.
    /// </summary>
    public virtual HistoryType HistoryType {
        get {
            return HistoryType.Undefined;
        }
    }

    /// <summary>
    /// Sealed so that every subclass stays in the one "Profile" table. The ProfileTypeId column
    /// tells the subclasses apart.
    /// </summary>
    public sealed override string TableName {
        get { return ProfileColumnName; }
    }

    public sealed override DbGroup DbGroup {
        get {
            return DbGroup.Main;
        }
    }

    /// <summary>
    /// Adds the stored field names of ProfileWithOwner and BrowserProfile to the base list, so the
    /// shared table's metadata includes those subclass columns.
    /// </summary>
    protected sealed override IEnumerable<string> GetAdditionalFieldNames(DbEngine dbEngine) {
        return base.GetAdditionalFieldNames(dbEngine)
            .Concat(ProfileWithOwner.StoredFieldNames)
            .Concat(BrowserProfile.StoredFieldNames);
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
        //The order of the fields in this list should be the same as
        //in the GetSpecificValuesToStore!!!

        return base.GetSpecificFieldsToStore(dbEngine)
            .Concat(new[] {
                "Path", StatusColumnName, "DisplayName", "Hash", "CaseId",
                "AddedAt", ClientTypeIdColumnName, "Comments", "Locked", HistoryTypeColumnName, "TimeZoneId",
                "VolumePartitionId", PartitionIdColumnName, "SelectedItem", "ProfileTypeId", "EncodingCodePage",
                ShowContactsColumnName,
                "LastExtractionLog",
                FormatOffset(dbEngine),
                "Length",
                DataTypeInfoIdColumnName, IsCarvedColumnName, "FoundEncryptedData"
            });
    }
    /// <summary>
    /// Values pair by position with GetSpecificFieldsToStore. For example, the third field
    /// "DisplayName" takes DisplayName, and "EncodingCodePage" takes Encoding.CodePage, so Encoding
    /// must not be null when saving.
    /// </summary>
    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
        return base.GetSpecificValuesToStore(dbEngine)
            .Concat(new object[] {
                Path, HistoryStatus, DisplayName, Hash,
                CaseId, AddedAt, ClientTypeId, Comments, Locked, HistoryType, TimeZoneId,
                VolumePartitionId, PartitionId, SelectedItem, ProfileTypeId, Encoding.CodePage,
                ShowContacts, LastExtractionLog, Offset, Length, DataTypeInfoId, IsCarved, EncryptedDataStatus
            });
    }
    #endregion
    /// <summary>
    /// An Id of -1 marks an unsaved profile, so EqualsProfiles compares fields instead of ids. The
    /// status starts as NotExtracted, and Hash is a fresh GUID in "N" format (32 hex digits, no
    /// hyphens).
    /// </summary>
    public Profile()
        : base() {
        Encoding = AppServices.DefaultEncoding();
        Id = -1;
        HistoryStatus = ProfileHistoryStatus.NotExtracted;
        ShowContacts = false;
        Hash = Guid.NewGuid().ToString("N");
    }

    /// <summary>
    /// Keyed by FileInfo.FullName, so each path yields one origin DbFile per profile even when
    /// called from several threads.
    /// </summary>
    private readonly ConcurrentDictionary<string, DbFile> notStoredOriginFiles = new ConcurrentDictionary<string, DbFile>();
    /// <summary>
    /// The volume's device name becomes Path and the display name is empty. The volume is cached
    /// and its Id stored so that Disk needs no lookup.
    /// </summary>
    protected Profile(IVolume profile, IProfileSearchStrategy profileType)
        : this(profileType, profile.DeviceName(), string.Empty) {
        this.disk = profile;
        SetDiskId(profile.Id);
    }

    protected Profile(IProfileSearchStrategy profileType, FileInfo profilePath, string displayName) 
        : this(profileType, profilePath.FullName, displayName) {
    }

    /// <summary>
    /// The strategy's Progress value is passed on as the data type info id. A null strategy gives
    /// 0.
    /// </summary>
    protected Profile(IProfileSearchStrategy profileType, string path, string displayName)
        : this(profileType?.Progress ?? 0, path, displayName) {
        // The strategy that found the profile is kept as its analyzer options.
        fileSystemInspectorOptions = profileType;
    }

    /// <summary>
    /// AddedAt is set from local time, not UTC.
    /// </summary>
    protected Profile(int dataTypeInfoId, string path, string displayName) 
        : this() {
        Path = path;
        DisplayName = displayName;
        DataTypeInfoId = dataTypeInfoId;
        AddedAt = DateTime.Now;
    }

    /// <summary>
    /// Reads ProfileTypeId, builds the matching subclass and initializes it from the same row. An
    /// unlisted type keeps this plain instance. The common columns are then copied onto whichever
    /// instance was chosen, and the base initialization runs last on it.
    /// </summary>
    protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
        object additionalArg) {
        var profileType = (ProfileType)DataReaderExtensions2.GetInt(reader, "ProfileTypeId");
        Profile profile = this;
        switch (profileType) {
            case ProfileType.WMIEventSubscription:
                profile = new WmiEventSubscriptionsProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.WirelessConfiguration:
                profile = new WirelessConfigurationProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.LinkFile:
                profile = new LinkFileProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.SigmaResults:
                profile = new SigmaResultsProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Image:
                profile = new ImageProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.RemoteConnection:
                profile = new RemoteConnectionProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.VolatilityMalware:
                profile = new VolatilityMalwareProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.P2P:
                profile = new P2PArtifactProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Notification:
                profile = new NotificationProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.VolatilityFileScan:
                profile = new VolatilityFileScanProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Video:
                profile = new VideoProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Browser:
                profile = new BrowserProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.MailClient:
                profile = new MailProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.SystemEventLog:
                profile = new SystemEventLogProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.VolatilityDllInfo:
                profile = new VolatilityDllInfoProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.YaraScanResults:
                profile = new YaraScanResultsProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Thumbnail:
                profile = new ThumbnailProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.CloudFile:
                profile = new CloudFileProfile().InitializeByReader(dbEngine, reader,
                    additionalArg);
                break;
            case ProfileType.WindowsTimeline:
                profile = new WindowsTimelineProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Registry:
                profile = new RegistryProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.JumpList:
                profile = new JumpListProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.DroneData:
                profile = new DroneProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.PrefetchFile:
                profile = new PrefetchFileProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.EncryptedDocument:
                profile = new PasswordProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Document:
                profile = new DocumentProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.InstalledApp:
                profile = new InstalledAppsProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.InstantMessenger:
                profile = new ImProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.IosInstalledApp:
                profile = new IosInstalledAppsProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Audio:
                profile = new AudioProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.VolatilityModules:
                profile = new VolatilityModulesProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.Application:
                profile = new ApplicationProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.NetworkTraffic:
                profile = new NetworkTrafficProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.CommonFile:
                profile = new CommonFileProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.AutorunApplication:
                profile = new AutorunApplicationProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
            case ProfileType.GeneralPasswords:
                profile = new GeneralPasswordProfile().InitializeByReader(dbEngine, reader, additionalArg);
                break;
        }
        // These assignments run after the subclass initialization, so the common column values are
        // what the returned profile ends up with.
        profile.VolumePartitionId = DataReaderExtensions2.GetInt(reader, "VolumePartitionId");
        profile.PartitionId = DataReaderExtensions2.GetInt(reader, PartitionIdColumnName);
        profile.Path = DataReaderExtensions2.GetString(reader, "Path");
        profile.HistoryStatus = (ProfileHistoryStatus) DataReaderExtensions2.GetInt(reader, StatusColumnName);
        profile.DisplayName = DataReaderExtensions2.GetString(reader, "DisplayName");
        profile.Hash = DataReaderExtensions2.GetString(reader, "Hash");
        profile.CaseId = DataReaderExtensions2.GetInt(reader, "CaseId");
        profile.AddedAt = DataReaderExtensions2.GetDateTime(reader, "AddedAt");
        profile.ClientTypeId = DataReaderExtensions2.GetInt(reader, ClientTypeIdColumnName);
        profile.Comments = DataReaderExtensions2.GetString(reader, "Comments");
        profile.Locked = DataReaderExtensions2.GetBool(reader, "Locked");
        profile.TimeZoneId = DataReaderExtensions2.GetString(reader, "TimeZoneId");
        profile.SelectedItem = DataReaderExtensions2.GetInt(reader, "SelectedItem");
        // The case record comes from the caller's argument. A null argument leaves Case to load by
        // CaseId later, and a non-IHistoryRecord argument makes the cast throw.
        profile.@case = (IHistoryRecord) additionalArg;
        profile.LastExtractionLog = DataReaderExtensions2.GetString(reader, "LastExtractionLog");
        profile.ShowContacts = DataReaderExtensions2.GetBool(reader, ShowContactsColumnName);
        profile.Offset = DataReaderExtensions2.GetLong(reader, FormatOffset(dbEngine));
        profile.Length = DataReaderExtensions2.GetLong(reader, "Length");
        profile.DataTypeInfoId = DataReaderExtensions2.GetInt(reader, DataTypeInfoIdColumnName);
        profile.IsCarved = DataReaderExtensions2.GetBool(reader, IsCarvedColumnName);
        profile.EncryptedDataStatus = (SortKind)DataReaderExtensions2.GetInt(reader, "FoundEncryptedData");

        // The code page is read only for profiles that allow encoding changes. A stored 0 maps to
        // Encoding.Default. The lookup runs inside SafeInvoker.RunWithLogger, and if it does not
        // complete, Encoding keeps the default the constructor set.
        if (profile.CanSetEncoding) {
            SafeInvoker.RunWithLogger(Logger, () => {
                int codePageId = DataReaderExtensions2.GetInt(reader, "EncodingCodePage");
                profile.Encoding = codePageId == 0 ? Encoding.Default : Encoding.GetEncoding(codePageId);
            }, null, null);
        }

        // Runs the base initialization on the chosen instance, which may differ from this.
        return profile.InitializeProfileByReader(dbEngine, reader, additionalArg);
    }

    /// <summary>
    /// Gives InitializeSpecificByReader a way to invoke the base implementation on another
    /// instance, which a base call on that object could not express.
    /// </summary>
    private Profile InitializeProfileByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    /// <summary>
    /// Sets the encoding on a copy of this profile and re-saves it.
    /// </summary>
    /// <param name="newEncoding"></param>
    /// <param name="updatedProfile">the updated profile, or null if nothing to update</param>
    public SignalingAction SetEncoding(Encoding newEncoding, out IProfile updatedProfile) {
        // Returns null with a null out value when encoding cannot be changed or CreateInstance
        // yields no clone. Otherwise the clone receives the new encoding, and deleting this
        // profile, saving the clone and its history are passed as one action to
        // DbInstance.ScheduleAction. The clone is handed back at once, before that action's
        // outcome is known.
        if (!CanSetEncoding) {
            updatedProfile = null;
            return null;
        }
        var clonedProfile = CreateInstance();
        if (clonedProfile == null) {
            updatedProfile = null;
            return null;
        }
        clonedProfile.Encoding = newEncoding;
        var result = DbInstance.ScheduleAction(() => {
            ProfileSaver.DeleteProfile(this, null);
            clonedProfile.Save();
            clonedProfile.SaveHistory(null);
        });
        updatedProfile = clonedProfile;
        return result;
    }

    /// <summary>
    /// The base returns null, which makes SetEncoding a no-op. Subclasses that support re-saving
    /// return a new instance, for example filled by CopyPropertiesTo.
    /// </summary>
    public virtual Profile CreateInstance() {
        return null;
    }

    /// <summary>
    /// Copies only the carved flag, disk id, partition ids and case id. Path, display name, hash
    /// and the other fields are left to the caller.
    /// </summary>
    protected T CopyPropertiesTo<T>(T result)
        where T : Profile {
        result.IsCarved = IsCarved;
        result.SetDiskId(GetDiskId());
        result.PartitionId = PartitionId;
        result.VolumePartitionId = VolumePartitionId;
        result.CaseId = CaseId;

        return result;
    }

    #region Not common profile fields

    public int DataTypeInfoId {
        get { return dataTypeInfoId; }
        set { dataTypeInfoId = value; }
    }

    public int ClientTypeId {
        get { return clientTypeId; } set { clientTypeId = value; }
    }
    public string Hash {
        get { return hash; } set { hash = value; }
    }  
    
    public bool Locked {
        get { return locked; } set { locked = value; }
    }
    public string TimeZoneId {
        get { return timeZoneId; } set { timeZoneId = value; }
    }
    public string DisplayName {
        get { return displayName; } set { displayName = value; }
    }
    public DateTime AddedAt {
        get { return dateTime; } set { dateTime = value; }
    }  
    
    public string Comments {
        get { return comments; } set { comments = value; }
    }
    public string LastExtractionLog {
        get { return lastExtractionLog; } set { lastExtractionLog = value; }
    }

    public SortKind EncryptedDataStatus {
        get { return encryptedDataStatus; } set { encryptedDataStatus = value; }
    }

    public virtual bool IsCarved {
        get { return isCarved; }
        set { isCarved = value; }
    }

    /// <summary>
    /// Shown when the profile is not a predefined type, or when it is predefined and HasArtifacts
    /// reports true.
    /// </summary>
    public virtual bool IsVisibleToTheUser {
        get {
            return !IsPredefined ||
                   HasArtifacts
                ;
        }
    }

    /// <summary>
    /// Both Success and Errors count as having history, since an extraction with errors still
    /// produced results.
    /// </summary>
    public virtual bool HasHistory {
        get { return status == ProfileHistoryStatus.Success ||
                     status == ProfileHistoryStatus.Errors; }
    }

    /// <summary>
    /// Defaults to false. It gates the code page read in InitializeSpecificByReader and the whole
    /// of SetEncoding.
    /// </summary>
    public virtual bool CanSetEncoding {
        get { return false; }
    }

    /// <summary>
    /// Every subclass that is saved must override this, because GetSpecificValuesToStore and
    /// ProfileType read it.
    /// </summary>
    public virtual int ProfileTypeId {
        get {
            throw new NotImplementedException("Pure abstract method call");
        }
    }

    #endregion

    protected bool HasArtifacts {
        get { return ProfileCountRecord.SetDiskId(Id); }
    }

    /// <summary>
    /// True when IsSupportedProfile accepts this profile's history type and client type id.
    /// </summary>
    public bool IsPredefined {
        get {
            return IsSupportedProfile(this);
        }
    }

    /// <summary>
    /// A new converter is built on each access from the current TimeZone.
    /// </summary>
    public TimeZoneConverter TimeConvertor {
        get {
            return new TimeZoneConverter(TimeZone);
        }
    }

    /// <summary>
    /// Uses the stored id first, then the disk's time zone, then the local zone. An id unknown to
    /// the system makes FindSystemTimeZoneById throw TimeZoneNotFoundException. Setting null clears
    /// the id and restores the fallback.
    /// </summary>
    public TimeZoneInfo TimeZone {
        get {
            if (!string.IsNullOrEmpty(TimeZoneId)) {
                return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
            }
            if (Disk != null) {
                return Disk.TimeZone();
            }
            return TimeZoneInfo.Local;
        }
        set {
            TimeZoneId = value == null ? null : value.Id;
        }
    }

    public virtual IEnumerable<string> GetRelatedFiles()
    {
        yield break;
    }
    /// <summary>
    /// Throws ArgumentNullException for null, otherwise defers to IsSupportedHistoryType.
    /// </summary>
    internal static bool IsSupportedProfile(IProfile profile) {
        if (profile == null) {
            throw new ArgumentNullException("profile");
        }
        return IsSupportedHistoryType(profile.HistoryType, profile.ClientTypeId);
    }

    /// <summary>
    /// A type in artifactHistoryTypes is accepted at once. Mail, SystemFile and
    /// Installed_Applications are accepted only when their class accepts the client type id. For
    /// example, Images passes with any id, while Mail passes only if MailProfile.IsMailClientId
    /// agrees.
    /// </summary>
    public static bool IsSupportedHistoryType(HistoryType profileType, int profileClientTypeId) {
        if (artifactHistoryTypes.Contains(profileType)) {
            return true;
        }
        if (IsSupportedMailProfile(profileType, profileClientTypeId)) {
            return true;
        }
        if (IsSupportedSystemFileProfile(profileType, profileClientTypeId)) {
            return true;
        }
        return IsSupportedApplicationProfile(profileType, profileClientTypeId);
    }

    private static bool IsSupportedMailProfile(HistoryType profileType, int profileClientTypeId) {
        if (profileType == HistoryType.Mail) {
            return MailProfile.IsMailClientId(profileClientTypeId);
        }
        return false;
    }

    private static bool IsSupportedSystemFileProfile(HistoryType profileType, int profileClientTypeId) {
        if (profileType == HistoryType.SystemFile) {
            return SystemFileProfile.IsSupportedType(profileClientTypeId);
        }
        return false;
    }

    private static bool IsSupportedApplicationProfile(HistoryType profileType, int profileClientTypeId) {
        if (profileType == HistoryType.Installed_Applications) {
            return ApplicationProfile.IsSupportedTypeId(profileClientTypeId);
        }
        return false;
    }

    /// <summary>
    /// The result is cached in the same field the strategy constructor sets, so it is mapped at
    /// most once per profile.
    /// </summary>
    public IProfileSearchStrategy GetAnalyzerOptions() {
        if (fileSystemInspectorOptions == null) {
            fileSystemInspectorOptions = CreateAnalyzerOptions();
        }
        return fileSystemInspectorOptions;
    }

    /// <summary>
    /// Maps the options to an operation anew on each call.
    /// </summary>
    public IProfileOperation GetAnalyzer() {
        return AppServices.MapResult(GetAnalyzerOptions());
    }

    private IProfileSearchStrategy CreateAnalyzerOptions() {
        return AppServices.MapProfile(this);
    }
    
    #region DeleteAllData

    /// <summary>
    /// Delete everything related to this profile.
    /// </summary>
    public virtual void DeleteAllData(IProgressSink taskProgressHolder) {
        // Runs four steps in this order: DbFile rows, the case folder, the work queue, the
        // evidence writer. Each step runs in its own SafeInvoker.RunFilteredWithLogger call with
        // the task logger.
        SafeInvoker.RunFilteredWithLogger(Logger, DeleteChildrenFromDb, null, null, false);
        SafeInvoker.RunFilteredWithLogger(Logger, RemoveFromFile, null, null, false);
        SafeInvoker.RunFilteredWithLogger(Logger, ProcessProfileInQueue, null, null, false);
        SafeInvoker.RunFilteredWithLogger(Logger, SaveProfileInWriter, null, null, false);
    }

    /// <summary>
    /// Deletes this profile's DbFile rows except those whose FileTypeId is listed. For example,
    /// origin files created by GetOrAddOriginFile use Option13 and are kept.
    /// </summary>
    private void DeleteChildrenFromDb() {
        var keptFileTypes = new int[] {
            (int)ArtifactCategory.Option11,
            (int)ArtifactCategory.Option6,
            (int)ArtifactCategory.Option14,
            (int)ArtifactCategory.Option8,
            (int)ArtifactCategory.Option10,
            (int)ArtifactCategory.Option255,
            (int)ArtifactCategory.Option13,
            (int)ArtifactCategory.Option16
        };
        ModelHelper.DeleteWhere("DbFile", SqlExpression.And(SqlExpression.Equal("ProfileId", Id, null),
                    SqlExpression.Not(SqlExpression.InList("FileTypeId", keptFileTypes))));
    }

    public void DeleteAllDataLogged() {
        // Same deletion without a progress sink, wrapped once more in the filtered logger call.
        SafeInvoker.RunFilteredWithLogger(Logger, () => DeleteAllData(null), null, null, false);
    }

    /// <summary>
    /// All logged calls in this class report to AppServices.SecondaryStore.
    /// </summary>
    private static ITaskLogger Logger {
        get { return AppServices.SecondaryStore; }
    }

    private void RemoveFromFile() {

        // The folder path comes from the case record and this profile's Id, so Case may be loaded
        // here. A folder that does not exist is left alone.
        string caseDirPath = CaseStorage.GetCaseItemPath(Case, Id);

        if (!System.IO.Directory.Exists(caseDirPath)) {
            return;
        }

        // System.IO is written out in full because Directory in this file refers to
        // Fennetor.IO.Directory. The delete is recursive.
        System.IO.Directory.Delete(caseDirPath, true);
    }

    private void ProcessProfileInQueue() {
        ProfileWorkQueue.ProcessProfile(this);
    }

    private void SaveProfileInWriter() {
        EvidenceWriter.SaveProfile(this);
    }
    #endregion

    /// <summary>
    /// A null holder is ignored, so callers may pass null progress throughout.
    /// </summary>
    protected void ReportProgress(IProgressSink taskProgressHolder, string profileHistoryTask, int progressFraction) {
        if (taskProgressHolder != null) {
            taskProgressHolder.FireProgress(profileHistoryTask, progressFraction);
        }
    }

    /// <summary>
    /// ToArray snapshots the dictionary so concurrent adds cannot disturb enumeration. Only entries
    /// with Id of 0 or less, not yet inserted, are returned.
    /// </summary>
    private IEnumerable<DbFile> NotStoredOriginFiles {
        get {
            return notStoredOriginFiles.ToArray().Select((i) => i.Value).Where((a) => a.Id <= 0);
        }
    }

    public bool HasNotStoredOriginFiles() {
        return NotStoredOriginFiles.Any();
    }

    /// <summary>
    /// Creates the file with category Option13 and its NotStoredArtifactPath resolved.
    /// ConcurrentDictionary.GetOrAdd may run the factory more than once under contention but stores
    /// one value, and later calls for the same FullName return it.
    /// </summary>
    public IDbFile GetOrAddOriginFile(FileInfo file) {

        return notStoredOriginFiles.GetOrAdd(file.FullName, (path) => {
            DbFile result = new DbFile(ArtifactCategory.Option13, this, file);
            result.NotStoredArtifactPath = CarvedArtifacts.ResolveDbFile(result);
            return result;
            });
    }

    /// <summary>
    /// Skips opening a transaction when no origin file is pending.
    /// </summary>
    public void SaveNotStoredFiles() {
        if (!HasNotStoredOriginFiles()) {
            return;
        }
        DbInstance.RunWithTransaction(AttachNotStoredFiles);
    }

    /// <summary>
    /// Checks again inside the transaction, then points each pending file at this profile and
    /// inserts the batch.
    /// </summary>
    public void AttachNotStoredFiles(IDbTransaction tr) {
        var list = NotStoredOriginFiles.ToList();
        if (list.Count == 0) {
            return;
        }
        foreach (DbFile file in list) {
            file.Profile = this;
        }
        ModelHelper.InsertEnumerableInTransaction(tr, list);
    }

    /// <summary>
    /// Reports 0, 50 and 100 around the two queue calls, so the second half of the progress covers
    /// FlushPending.
    /// </summary>
    public virtual void SaveHistory(IProgressSink taskProgressHolder) {
        ReportProgress(taskProgressHolder, "IndexingData", 0);
        ProfileWorkQueue.ExecutePending();
        ReportProgress(taskProgressHolder, "IndexingData", 50);
        ProfileWorkQueue.FlushPending();
        ReportProgress(taskProgressHolder, "IndexingData", 100);
    }

    /// <summary>
    /// Bookmarks are deleted in their own transaction first. The writer then saves the profile and
    /// its summary before the work queue processes it.
    /// </summary>
    public virtual void BeforeDelete() {
        DeleteBookmarks();
        EvidenceWriter.SaveProfile(this);
        EvidenceWriter.SaveProfileSummary(this);
        ProfileWorkQueue.ProcessProfile(this);
    }
    /// <summary>
    /// Any IProfile is compared with EqualsProfiles. Other objects fall back to the base
    /// comparison.
    /// </summary>
    public override bool Equals(object obj) {
        var iProfile = obj as IProfile;
        if (iProfile != null)
            return this.Equals(iProfile);
        return base.Equals(obj);
    }

    /// <summary>
    /// Only Id feeds the hash.
    /// </summary>
    public override int GetHashCode() {
        var hashCode = Id;
        return hashCode.GetHashCode();
    }

    public bool Equals(IProfile other) {
        return EqualsProfiles(this, other);
    }

    /// <summary>
    /// Removes every BookmarkedItem row whose ItemProfileId is this Id.
    /// </summary>
    private void DeleteBookmarks() {
        var sqlExpr = SqlExpression.Equal("ItemProfileId", Id, null);
        DbInstance.RunWithTransaction ((tr) => {
            ModelHelper.DeleteWhere(tr, "BookmarkedItem", sqlExpr);
            });
    }
    /// <summary>
    /// When both Ids are above 0, only the Ids decide. Otherwise path, disk, partitions, history
    /// type and then a field specific to that type must all match. other must not be null, because
    /// other.Id is read first. For example, two unsaved browser profiles with the same path and
    /// disk are equal when their BrowserType matches.
    /// </summary>
    private static bool EqualsProfiles(Profile self, IProfile other) {
        if (self.Id > 0 && other.Id > 0) {
            return self.Id == other.Id;
        }
        if (!TextUtil.AreEqual(self.Path, other.Path)) {
            return false;
        }
        if (!object.Equals(self.Disk, other.Disk)) {
            return false;
        }
        var otherVolumePartition = other.VolumePartition;
        var otherPartition = other.Partition;
        // A partition check is skipped when this Id is 0 or less or the other's record is null.
        // Reading other.VolumePartition or other.Partition may query the database.
        if (otherVolumePartition != null && self.VolumePartitionId > 0 && otherVolumePartition.Id != self.VolumePartitionId) {
            return false;
        }
        if (otherPartition != null && self.PartitionId > 0 && otherPartition.Id != self.PartitionId) {
            return false;
        }
        if (other.HistoryType != self.HistoryType) {
            return false;
        }
        // Each cast assumes both sides are the subclass for that history type. A profile of
        // another class with that type makes the cast throw InvalidCastException.
        switch (other.HistoryType) {
            case HistoryType.Chat:
                var thisIm = (ImProfile)self;
                var otherIm = (ImProfile)other;
                return thisIm.MessengerType == otherIm.MessengerType;
            case HistoryType.WebBrowserNew:
                var thisBrowser = (BrowserProfile)self;
                var otherBrowser = (BrowserProfile)other;
                return thisBrowser.BrowserType == otherBrowser.BrowserType;
            case HistoryType.Mail:
                var mailProfile = (MailProfile)self;
                var mailOther = (MailProfile)other;
                if (mailProfile.MailClientType != mailOther.MailClientType) {
                    return false;
                }
                // Mail profiles with the same client type are equal, except IPhoneMailru, which
                // also needs matching display names.
                if (mailProfile.MailClientType != MailClientType.IPhoneMailru) {
                    return true;
                }
                return TextUtil.AreEqual(mailProfile.DisplayName, mailOther.DisplayName);
            case HistoryType.SystemFile:
                return other.ClientTypeId == self.ClientTypeId;
            case HistoryType.CloudStorage:
                var thisCloud = (CloudFileProfile)self;
                var otherCloud = (CloudFileProfile)other;
                return thisCloud.CloudFileType == otherCloud.CloudFileType;
            case HistoryType.P2P:
                var thisP2PProfile = (P2PArtifactProfile)self;
                var otherP2PProfile = (P2PArtifactProfile)other;
                return thisP2PProfile.P2PArtifactType ==
                       otherP2PProfile.P2PArtifactType;
            case HistoryType.MobileApplications:
            case HistoryType.Installed_Applications:
                var thisApp = (ApplicationProfile) self;
                var otherApp = (ApplicationProfile) other;
                return thisApp.ApplicationType == otherApp.ApplicationType;
            case HistoryType.Mac_Wireless:
                // Two WirelessConfiguration profiles compare by ConfigurationType. If either side
                // is not that class, the result is false. Other Mac_Wireless profiles compare by
                // ProfileTypeId.
                if (other.ProfileTypeId == (int)ProfileType.WirelessConfiguration) {
                    var thisWifi = self as WirelessConfigurationProfile;
                    var otherWifi = other as WirelessConfigurationProfile;
                    if (thisWifi == null || otherWifi == null) {
                        return false;
                    }
                    return thisWifi.ConfigurationType == otherWifi.ConfigurationType;
                }
                return self.ProfileTypeId == other.ProfileTypeId;
            // For these types, the common checks above are enough.
            case HistoryType.Filesystem:
            case HistoryType.Images:
            case HistoryType.Documents:
            case HistoryType.Thumbnails:
            case HistoryType.Videos:
            case HistoryType.Audio:
            case HistoryType.Telephony:
            case HistoryType.LinkFile:
            case HistoryType.WindowsTimelineGlobalUserHistory:
            case HistoryType.Registry:
            case HistoryType.GeoLocation:
            case HistoryType.BusinessContacts:
            case HistoryType.EventLog:
            case HistoryType.Password:
            case HistoryType.GeneralPasswords:
            case HistoryType.SigmaResults:
            case HistoryType.Jumplist:
            case HistoryType.Prefetch:
            case HistoryType.RemoteConnection:
            case HistoryType.Drone:
                return true;
            // Any history type not listed is reported unequal once the Ids could not decide.
            default:
                return false;
        }
    }

    /// <summary>
    /// Thin wrapper that deletes rows of the given table whose key field matches the listed keys.
    /// </summary>
    protected static void DeleteItemsByKey(string table, IReadOnlyList<IKeyAbstraction> targetList, string updateField) {
        ModelHelper.DeleteByKeys(table, updateField, targetList);
    }
    /// <summary>
    /// Thin wrapper over ModelHelper.DeleteWhere for a table and field.
    /// </summary>
    protected static void DeleteRecords(string table, string updateField) {
        ModelHelper.DeleteWhere(table, updateField);
    }

    /// <summary>
    /// True when Path names an existing directory or file. Directory here is Fennetor.IO.Directory
    /// through the alias at the top.
    /// </summary>
    public virtual bool ExistsOnDisk() {
        return Directory.Exists(Path) || File.Exists(Path);
    }

    /// <summary>
    /// The base inserts this profile's row alone and does not use parent. Subclasses may override
    /// it to save more within the same transaction.
    /// </summary>
    public virtual void SaveInTransaction(IDbTransaction tr, EvidenceWriter parent) {
        ModelHelper.InsertEnumerableInTransaction(tr, new[] { this });
    }

    /// <summary>
    /// Creates and disposes the writer around one transaction that runs SaveInTransaction.
    /// </summary>
    public void Save() {
        using (var writer = new EvidenceWriter()) {
            DbInstance.RunWithTransaction((tr) => SaveInTransaction(tr, writer));
        }
    }

    [Obsolete("Used in API only")]
    public void SaveForApi(IDbTransaction tr) {
        var tmpArg = new EvidenceWriter();
        using (tmpArg) {
            SaveInTransaction(tr, tmpArg);
        }
    }

    public void Update() {
        ModelHelper.InsertEntity(this);
    }

    /// <summary>
    /// Deletes only this profile's row, matched by Id. Related data is removed by DeleteAllData.
    /// </summary>
    public void Delete() {
        ModelHelper.DeleteWhere(TableName, SqlExpression.Equal(IdColumnName, Id, null));
    }

    /// <summary>
    /// Sets the property, then writes only the DisplayName column in the given transaction.
    /// </summary>
    public void SetDisplayName(IDbTransaction tr, string displayName) {
        DisplayName = displayName;
        UpdateFields(tr, new[] { "DisplayName" },
            new[] { DisplayName });
    }

    /// <summary>
    /// Wraps SetDisplayName in its own transaction.
    /// </summary>
    public void RenameProfile(string newName) {
        DbInstance.RunWithTransaction ((tr) => {
            SetDisplayName(tr, newName);
            });
    }

    /// <summary>
    /// Hands the fields and values to ModelHelper.QueueInsert, while UpdateFields writes them
    /// inside the given transaction.
    /// </summary>
    public void Update(IEnumerable<string> fields, IEnumerable<object> values) {
        ModelHelper.QueueInsert(this, fields, values);
    }

    protected void UpdateFields(IDbTransaction tr, IEnumerable<string> fields, IEnumerable<object> values) {
        ModelHelper.InsertFieldValues(tr, this, fields, values);
    }

    /// <summary>
    /// True only when the status is Sort1. Any other SortKind counts as no encrypted data.
    /// </summary>
    public static bool HasEncryptedData(IProfile argumento) {
        return argumento.EncryptedDataStatus == SortKind.Sort1;
    }

    /// <summary>
    /// The engine-specific Offset column name, used for both the stored field list and the reader
    /// lookup.
    /// </summary>
    private static string FormatOffset(DbEngine dbEngine) {
        return ColumnNames.OffsetColumnName(dbEngine);
    }
}
