/*
 * Maps one file artifact to a row of the shared DbFile table and back, and gives access to the
 * file's bytes, parent record and meta properties. On write, the field-name and value lists are
 * built in matching order. On read, InitializeSpecificByReader chooses a subclass instance from
 * the stored category, fills the common columns and loads meta values. Meta properties gathered
 * through AddMetaProperty or AttachMetaProperty are stored as separate columns on Sqlite and as
 * one JSON column on PostgreSql. The static SaveList, SaveCollection and CountItems run batches
 * inside one transaction. They first copy cacheable unsaved files into the repository, then insert
 * rows, entries and meta properties, and finally pass some categories to the EvidenceWriter.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.DataModel;
using System.Data;
using Fennetor.IO.Handles;
using EvidenceCenter.Analyzers;
using Fennetor.IO.Hash;
using EvidenceCenter.Analyzers.SystemEventLog;
using EvidenceCenter.Analyzers.Thumbnails;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Files;
using EvidenceCenter.DataModel.Registry;
using EvidenceCenter.DataModel.SystemFiles;
using Fennetor.IO.Model;

namespace EvidenceCenter.DataModel.Interfaces
{
  public class DbFile : ArtifactModelBase<DbFile>, IEquatable<DbFile>, IDbFile, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, kl, IDbRecord, ez, IAttachmentHolder, ArtifactRecord, IPathFilter
  {
    #region Static

    /// <summary>
    /// Engine of the open case; StoreMetaValues reads it to choose between per-column storage and
    /// JSON storage.
    /// </summary>
    private static DbEngine CurrentCaseDbEngine
    {
      get
      {
        return AppServices.Services.Engine;
      }
    }

    /// <summary>
    /// Resolved again on every read, and ModelHelper and SqlExpression go through it, so the class
    /// keeps no session of its own.
    /// </summary>
    protected static IDatabaseSession MainDbInstance
    {
      get
      {
        return AppServices.GetPrimaryFilter();
      }
    }

    protected static SqlRepository ModelHelper
    {
      get
      {
        return MainDbInstance.ModelHelper;
      }
    }

    protected static SqlExpressionBuilder SqlExpression
    {
      get
      {
        return MainDbInstance.SqlExpression;
      }
    }

    #endregion

    private const string PageCountColumn = "PageCount";

    public const string DbFileClassName = "DbFile";

    public const string MailIdColumn = "MailId";
    public const string FileModificationTimeColumn = "FileModificationTime";
    public const string FileNameColumn = "FileName";
    public const string DirectoryNameColumn = "DirectoryName";
    public const string FileSizeInBytesColumn = "FileSizeInBytes";
    public const string ParentIdColumn = "ParentId";
    public const string FileTypeIdColumn = "FileTypeId";
    public const string FileCreationTimeColumn = "FileCreationTime";
    public const string FileAccessTimeColumn = "FileAccessTime";
    public const string SenderIdColumn = "SenderId";
    public const string CreatorIdColumn = "CreatorId";
    public const string DurationColumn = "Duration";
    public const string CaseDataLengthColumn = "CaseDataLength";
    public const string MetaPropertiesColumn = "MetaProperties";
    public const string RecognizedTextColumn = "RecognizedText";


    public const string SmsEntryIdColumn = "SmsEntryId";
    public const string ConversationIdColumn = "ConversationId";
    public const string VoiceMailEntryIdColumn = "VoiceMailEntryId";
    public const string ContactIdColumn = "ContactId";
    public const string StatusColumn = "Status";

    public const string FileTypeColumn = "FileType";
    public const string ArtifactFileModeColumn = "ArtifactFileMode";
    public const string CaseDataIdColumn = "CaseDataId";

    private string directoryName;
    private FileHashInfo hashInfo;
    private IKeyAbstraction parent;
    private string fileName;

    /// <summary>
    /// Column name mapped to payload, read by GetMetaValue. LoadMetaValues replaces the whole
    /// dictionary on a database read, and AttachMetaProperty adds to it.
    /// </summary>
    private Dictionary<string, object> metaVaues = new Dictionary<string, object>();
    /// <summary>
    /// Holds every item attached in this instance, in attach order. Reading from the database never
    /// fills it, so SaveMetaProperties does nothing for a loaded file until items are attached.
    /// </summary>
    private readonly List<CatalogItem> metaValuesProcessed = new List<CatalogItem>();

    public bool HasDuplicateFiles
    {
      get;
      set;
    }
    public int OriginProfileId
    {
      get;
      set;
    }
    /// <summary>
    /// Starts at -2, the same value ResetCaseDataId restores. FileInfo and SaveCollection branch on
    /// IsSavedToDb, which is derived from this id.
    /// </summary>
    public long CaseDataId
    {
      get;
      set;
    } = -2L;
    public long CaseDataLength { get; set; }

    public string SenderId { get; set; }
    public string CreatorId { get; set; }

    /// <summary>
    /// True only when CaseDatabase.IsSpecialOffset rejects CaseDataId, meaning the id points at
    /// stored case data.
    /// </summary>
    public bool IsSavedToDb
    {
      get
      {
        return !CaseDatabase.IsSpecialOffset(CaseDataId);
      }
    }

    /// <summary>
    /// Collection of meta values
    /// </summary>
    public IReadOnlyCollection<CatalogItem> MetaPropertyValuesToStore
    {
      get
      {
        return metaValuesProcessed;
      }
    }

    /// <summary>
    /// Built once, on first read, from the raw directoryName rather than FilePath, together with
    /// NativeAddress. Later changes to either value do not rebuild it.
    /// </summary>
    public FileHashInfo HashInfo
    {
      get
      {
        if (hashInfo == null)
        {
          hashInfo = FileHashInfo.CreateFromCache(directoryName, NativeAddress);
        }
        return hashInfo;
      }
    }

    public virtual bool HasRelatedObjects
    {
      get
      {
        // True as soon as any one of the seven parent id properties is positive.
        return ParentType != KeyAbstractionType.Unknown;
      }
    }

    public virtual IEnumerable<IKeyAbstraction> RelatedObjects
    {
      // Always one element. When ParentType is Unknown, Parent resolves to null, so that element
      // is null.
      get
      {
        return new[] { Parent };
      }
    }

    public virtual IEnumerable<IDbFile> DuplicateFiles
    {
      get
      {
        // Builds a new query on each read, matching rows whose DuplicatedByFileId equals this Id.
        return ModelHelper.EnumerateAll<DbFile>(SqlExpression.Equal("DuplicatedByFileId", Id, null), null);
      }
    }

    /// <summary>
    /// Sealed, so every subclass created in InitializeSpecificByReader shares the one DbFile table.
    /// </summary>
    public sealed override string TableName
    {
      get
      {
        return DbFileClassName;
      }
    }

    public sealed override DbGroup DbGroup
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
        return KeyAbstractionType.DbFile;
      }
    }

    /// <summary>
    /// Adds the meta-property columns (one per record name on Sqlite, the single MetaProperties
    /// column otherwise) and the stored fields of several subclasses, so the shared table's field
    /// list covers them.
    /// </summary>
    protected override IEnumerable<string> GetAdditionalFieldNames(DbEngine dbEngine)
    {
      return
        base.GetAdditionalFieldNames(dbEngine)
          .Concat(GetJsonPropertiesList(dbEngine))
          .Concat(Picture.StoredFieldNames)
          .Concat(EncryptedDocument.StoredFieldNames)
          .Concat(FileLink.StoredFieldNames)
          .Concat(PrefetchFile.StoredFieldNames)
          .Concat(Document.Document.FieldsToStore)
          .Concat(Video.Video.StoreFieldNames);
    }

    /// <summary>
    /// Must stay index-aligned with GetSpecificValuesToStore: ParentIdColumn is second here, and
    /// ParentId is second there. Adding a column to only one list shifts every later pair.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
      return
        base.GetSpecificFieldsToStore(dbEngine)
          .Concat(new[] { FileTypeIdColumn, ParentIdColumn, FileSizeInBytesColumn, FileNameColumn, DirectoryNameColumn, FileTypeColumn,
          FileCreationTimeColumn, FileModificationTimeColumn, FileAccessTimeColumn, RecognizedTextColumn, "TextPreview", ArtifactFileModeColumn,
          GetOffsetColumn(dbEngine), MailIdColumn, StatusColumn, ConversationIdColumn, ContactIdColumn, "NoteEntryId", "OriginProfileId", "NativeAddress",
          "NativeParentAddress", "HasDuplicateFiles", SmsEntryIdColumn, CaseDataIdColumn, CaseDataLengthColumn, SenderIdColumn, CreatorIdColumn, VoiceMailEntryIdColumn, DurationColumn, PageCountColumn });
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
      // Stores the raw directoryName, not FilePath, so the case-data root that FilePath prepends
      // is never persisted.
      return
        base.GetSpecificValuesToStore(dbEngine)
          .Concat(new object[] { DbFileType, ParentId, FileSizeInBytes, FileName, directoryName, FileType, FileCreationTime,
          FileModificationTime, FileAccessTime, RecognizedText, TextPreview, ArtifactFileMode, Offset, MailId, Status, ConversationId, ContactId, NoteEntryId, OriginProfileId, NativeAddress,
          NativeParentAddress, HasDuplicateFiles, SmsEntryId, CaseDataId, CaseDataLength, SenderId, CreatorId, VoiceMailEntryId, Duration, PageCount });
    }

    /// <summary>
    /// A subclass instance can't run base.InitializeSpecificByReader on another object. After
    /// filling the common columns on result, the call therefore goes through
    /// InitializeBaseSpecificByReader on result itself.
    /// </summary>
    protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      // The column is narrowed to a byte before the enum cast. In the default unchecked context,
      // 257 would become 1.
      var fileType = (ArtifactCategory)(byte)DataReaderExtensions2.GetInt(reader, FileTypeIdColumn);
      DbFile result;

      switch (fileType)
      {
        case ArtifactCategory.Option6:
          result = new EventLogFile()
              .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option1:
          result = new Picture().InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option11:
          result = new ThumbnailFile()
              .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option12:
          result = new PrefetchFile()
            .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option8:
          result = new MimeFile()
            .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option15:
          result = new Audio.Audio()
            .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option9:
          result = new CloudFile()
                    .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option2:
          result = new Document.Document()
                    .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option3:
          result = new EncryptedDocument()
                        .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option4:
          result = new FileLink()
            .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option14:
          result = new RegistryFile()
            .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        case ArtifactCategory.Option5:
          result = new Video.Video()
                    .InitializeByReader(dbEngine, reader, additionalArg);
          break;
        // Any other category fills this instance directly instead of creating a subclass.
        default:
          result = this;
          break;
      }

      // These run after the subclass's InitializeByReader, so they overwrite whatever it set for
      // the same columns.
      result.ParentId = DataReaderExtensions2.GetInt(reader, ParentIdColumn);
      result.MailId = DataReaderExtensions2.GetInt(reader, MailIdColumn);
      result.ConversationId = DataReaderExtensions2.GetInt(reader, ConversationIdColumn);
      result.ContactId = DataReaderExtensions2.GetInt(reader, ContactIdColumn);
      result.NoteEntryId = DataReaderExtensions2.GetInt(reader, "NoteEntryId");

      result.DbFileType = fileType;
      result.FileSizeInBytes = DataReaderExtensions2.GetLong(reader, FileSizeInBytesColumn);
      result.FileName = DataReaderExtensions2.GetString(reader, FileNameColumn);
      result.directoryName = DataReaderExtensions2.GetString(reader, DirectoryNameColumn);
      result.FileType = DataReaderExtensions2.GetString(reader, FileTypeColumn);
      result.ArtifactFileMode = (ArtifactFileMode)DataReaderExtensions2.GetInt(reader, ArtifactFileModeColumn);
      result.FileCreationTime = DataReaderExtensions2.GetDateTime(reader, FileCreationTimeColumn);
      result.FileModificationTime = DataReaderExtensions2.GetDateTime(reader, FileModificationTimeColumn);
      result.FileAccessTime = DataReaderExtensions2.GetDateTime(reader, FileAccessTimeColumn);
      result.RecognizedText = DataReaderExtensions2.GetString(reader, RecognizedTextColumn);
      result.TextPreview = DataReaderExtensions2.GetString(reader, "TextPreview");
      result.PageCount = DataReaderExtensions2.GetInt(reader, PageCountColumn);
      result.Offset = DataReaderExtensions2.GetLong(reader, GetOffsetColumn(dbEngine));
      result.Status = DataReaderExtensions2.GetInt(reader, StatusColumn);
      result.OriginProfileId = DataReaderExtensions2.GetInt(reader, "OriginProfileId");
      // The stored signed long is cast back to ulong, because the column is read as a long.
      result.NativeAddress = (ulong)DataReaderExtensions2.GetLong(reader, "NativeAddress");
      result.NativeParentAddress = (ulong)DataReaderExtensions2.GetLong(reader, "NativeParentAddress");
      result.SmsEntryId = DataReaderExtensions2.GetInt(reader, SmsEntryIdColumn);
      result.HasDuplicateFiles = DataReaderExtensions2.GetBool(reader, "HasDuplicateFiles");
      result.CaseDataId = DataReaderExtensions2.GetLong(reader, CaseDataIdColumn);
      result.CaseDataLength = DataReaderExtensions2.GetLong(reader, CaseDataLengthColumn);
      result.SenderId = DataReaderExtensions2.GetString(reader, SenderIdColumn);
      result.CreatorId = DataReaderExtensions2.GetString(reader, CreatorIdColumn);
      result.VoiceMailEntryId = DataReaderExtensions2.GetInt(reader, VoiceMailEntryIdColumn);
      // The only nullable read here, so a missing Duration stays null instead of defaulting.
      result.Duration = DataReaderExtensions2.GetNullableInt(reader, DurationColumn);

      // Null when additionalArg is not an IProfile.
      result.Profile = additionalArg as IProfile;

      // Meta values are loaded before the base initialization runs on result.
      result.LoadMetaValues(dbEngine, reader);

      return result.InitializeBaseSpecificByReader(dbEngine, reader, additionalArg);
    }

    private DbFile InitializeBaseSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    /// <summary>
    /// ArtifactFileMode stays 0, so FileInfo returns null until a mode is set. TextPreview starts
    /// empty rather than null.
    /// </summary>
    public DbFile()
    {
      DocumentStatus = SyncState.State3;
      TextPreview = string.Empty;
    }

    public DbFile(ArtifactCategory abstractObjectType)
        : this()
    {
      DbFileType = abstractObjectType;
    }

    /// <summary>
    /// profile must not be null, because its DiskId is read at once.
    /// </summary>
    public DbFile(IProfile profile, ArtifactCategory abstractObjectType)
        : this(abstractObjectType)
    {
      this.Profile = profile;
      this.SetDiskId(profile.DiskId);
    }

    /// <summary>
    /// fileInfo must not be null, because FullName is read before the body runs. Metadata is copied
    /// only when the file exists.
    /// </summary>
    public DbFile(ArtifactCategory abstractObjectType, IProfile profileId, FileInfo fileInfo)
        : this(abstractObjectType, profileId, fileInfo.FullName)
    {
      LoadFileMetadata(fileInfo);
      TextPreview = string.Empty;
    }

    /// <summary>
    /// Set Data base object create and modify time
    /// </summary>
    /// <param name="fileInfo">File information</param>
    public void LoadFileMetadata(FileInfo fileInfo)
    {
      // A missing file leaves every field unchanged, including the times, size, offset and
      // IsDeleted.
      if (!fileInfo.Exists) return;

      FileCreationTime = fileInfo.CreationTimeUtc;
      FileAccessTime = fileInfo.LastAccessTimeUtc;
      FileModificationTime = fileInfo.LastWriteTimeUtc;

      FileSizeInBytes = fileInfo.Length;
      Offset = fileInfo.NativeDataPhysicalOffset;
      NativeAddress = fileInfo.NativeAddress;
      NativeParentAddress = fileInfo.NativeParentAddress;
      IsDeleted = GetDeletedStatus(fileInfo);

      // Runs after all three times are set, so each one passes through the clamp.
      FormatArtifactTimes();
    }

    /// <summary>
    /// A CarvedFileInfo always reports Carved, whatever its allocation type.
    /// </summary>
    public static DeletedStatus GetDeletedStatus(FileInfo file)
    {
      if(!(file is CarvedFileInfo))
      {
        return GetDeletedStatusFromAllocation(file.AllocationType);
      }
      else
      {
        return DeletedStatus.Carved;
      }
    }

    public static DeletedStatus GetDeletedStatusFromAllocation(FileAllocationType allocationType)
    {
      // The checks are ordered: the 258 test runs first, so a value passing both tests reports
      // FileDeleted.
      if (Fennetor.IO.Handles.EnumExtensions.HasFlag(allocationType, (FileAllocationType)258))
      {
        return DeletedStatus.FileDeleted;
      }
      if (Fennetor.IO.Handles.EnumExtensions.HasFlag(allocationType, (FileAllocationType)128))
      {
        return DeletedStatus.FileRecycled;
      }
      return DeletedStatus.NotDeleted;
    }

    private void FormatArtifactTimes()
    {
      // Each time passes through DateParser.ClampToSqlDateTime before it can be stored.
      FileCreationTime = DateParser.ClampToSqlDateTime(FileCreationTime);
      FileModificationTime = DateParser.ClampToSqlDateTime(FileModificationTime);
      FileAccessTime = DateParser.ClampToSqlDateTime(FileAccessTime);
    }

    /// <summary>
    /// Does not chain to this(), so it repeats the default status and empty preview. FilePath is
    /// set before FileName, so FileType comes from the path's extension and the FileName setter
    /// then leaves it alone. profileId must not be null.
    /// </summary>
    public DbFile(ArtifactCategory abstractObjectType, IProfile profileId, string filePath)
    {
      ArtifactFileMode = (ArtifactFileMode)1;
      FilePath = filePath;
      FileName = FileTypeResolver.TrimWhitespace(PathHelper.GetFileNameFromPath(filePath));
      DocumentStatus = SyncState.State3;
      DbFileType = abstractObjectType;
      this.SetDiskId(profileId.DiskId);
      Profile = profileId;
      TextPreview = string.Empty;
    }

    public ArtifactCategory DbFileType
    {
      get;
      set;
    }

    public long Offset
    {
      get;
      set;
    }

    /// <summary>
    /// Private, but persisted. It also feeds HashInfo and the network-path branch of OpenFileInfo.
    /// </summary>
    private ulong NativeAddress
    {
      get;
      set;
    }

    private ulong NativeParentAddress
    {
      get;
      set;
    }

    /// <summary>
    /// Alias of FileSizeInBytes. TryLoadCarvedFile uses it as the carved region's length.
    /// </summary>
    public long Length { get { return FileSizeInBytes; } }
    public ArtifactFileMode ArtifactFileMode
    {
      get;
      set;
    }

    public int ParentId
    {
      get;
      set;
    }

    public int MailId
    {
      get;
      set;
    }

    public int ConversationId
    {
      get;
      set;
    }

    public int ContactId
    {
      get;
      set;
    }

    /// <summary>
    /// Id Of NoteEntry
    /// </summary>
    public int NoteEntryId
    {
      get;
      set;
    }

    public int SmsEntryId
    {
      get;
      set;
    }

    public int VoiceMailEntryId
    {
      get;
      set;
    }

    public int? Duration
    {
      get;
      set;
    }

    /// <summary>
    /// Be carefull using this proper! Can be IKeyAbstraction or DbFile
    /// </summary>
    public IKeyAbstraction Parent
    {
      get
      {
        if (parent != null)
        {
          return parent;
        }
        switch (ParentType)
        {
          case KeyAbstractionType.DbFile:
            parent = ModelHelper.FindById<DbFile>(ParentId, null);
            break;
          case KeyAbstractionType.Mail:
            parent = AppServices.GetMediaFilter().ModelHelper.FindById<Mail.Mail>(MailId, null);
            break;
          case KeyAbstractionType.VoiceMail:
            parent = ModelHelper.FindById<VoiceMailEntry>(VoiceMailEntryId, null);
            break;
          case KeyAbstractionType.NoteEntry:
            parent = ModelHelper.FindById<NoteEntry>(NoteEntryId, null);
            break;
          case KeyAbstractionType.Contact:
            parent = ModelHelper.FindById<Contact>(ContactId, null);
            break;
          case KeyAbstractionType.SmsEntry:
            parent = ModelHelper.FindById<SmsEntry>(SmsEntryId, null);
            break;
          case KeyAbstractionType.Conversation:
            parent = ModelHelper.FindById<Conversation>(ConversationId, null);
            break;
        }
        return parent;
      }
      internal set
      {
        parent = value;
      }
    }

    /// <summary>
    /// Ids are checked in a fixed order, and ids of zero or below count as absent. For example,
    /// ParentId 0, MailId 5 and ConversationId 3 give Mail.
    /// </summary>
    public KeyAbstractionType ParentType
    {
      get
      {
        if(ParentId > 0)
        {
          return KeyAbstractionType.DbFile;
        }
        if(MailId > 0)
        {
          return KeyAbstractionType.Mail;
        }
        if(ConversationId > 0)
        {
          return KeyAbstractionType.Conversation;
        }
        if(ContactId > 0)
        {
          return KeyAbstractionType.Contact;
        }
        if(NoteEntryId > 0)
        {
          return KeyAbstractionType.NoteEntry;
        }
        if(SmsEntryId > 0)
        {
          return KeyAbstractionType.SmsEntry;
        }
        if(VoiceMailEntryId > 0)
        {
          return KeyAbstractionType.VoiceMail;
        }
        return KeyAbstractionType.Unknown;
      }
    }

    public static string NoParentSlice
    {
      get
      {
        // ANDs "column = 0" over the seven parent columns. Unlike ParentType, a negative id does
        // not match this slice.
        return new[] { MailIdColumn, ParentIdColumn, ConversationIdColumn, "NoteEntryId", ContactIdColumn, SmsEntryIdColumn, VoiceMailEntryIdColumn }.Select(c => SqlExpression.Equal(c, 0, null)).Aggregate(SqlExpression.And);
      }
    }

    public long FileSizeInBytes
    {
      get;
      set;
    }

    public string FileName
    {
      get
      {
        return fileName;
      }
      // FileType is derived from the lowercased extension only while it is blank, so whichever of
      // FileName or FilePath is set first decides it.
      set
      {
        fileName = value;
        if (string.IsNullOrWhiteSpace(FileType))
        {
          // A null extension leaves FileType null.
          FileType = Fennetor.IO.Path.GetExtension(value, true)?.ToLower();
        }
      }
    }

    public string FileType
    {
      get;
      set;
    }

    public DateTime FileCreationTime
    {
      get;
      set;
    }

    public DateTime FileModificationTime
    {
      get;
      set;
    }

    public DateTime FileAccessTime
    {
      get;
      set;
    }

    public string RecognizedText
    {
      get;
      set;
    }

    public int PageCount
    {
      get;
      set;
    }

    public string TextPreview
    {
      get;
      set;
    }

    public virtual string AllText
    {
      get;
      set;
    }

    /// <summary>
    /// Always empty for every instance.
    /// </summary>
    public string MimeType
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Only DocumentStatus writes it, storing the SyncState as its integer value.
    /// </summary>
    public int Status
    {
      get;
      private set;
    }

    public SyncState DocumentStatus
    {
      get
      {
        return (SyncState)Status;
      }
      set
      {
        Status = (int)value;
      }
    }

    public IEnumerable<IArtifactMeta> GetStreams()
    {
      // Returns the catalog items whose file-id column equals this Id, and passes this file along
      // as the owning argument.
      return ModelHelper.EnumerateByCriteria<CatalogItem>(null, SqlExpression.Equal(CatalogItem.GetFileIdColumn(CurrentCaseDbEngine), Id, null), this, null);
    }

    private static ITaskLogger Logger
    {
      get
      {
        return AppServices.SecondaryStore;
      }
    }

    /// <summary>
    /// Each read opens and reads the file again. The result is null when FileInfo is null or the
    /// file doesn't exist.
    /// </summary>
    public byte[] Data
    {
      get
      {
        return TryLoadData;
      }
    }

    private byte[] TryLoadData
    {
      get
      {
        // The FileInfo is disposed once the read finishes.
        using (var fileInfo = FileInfo)
        {
          if (fileInfo == null || !fileInfo.Exists)
          {
            return null;
          }
          // The exception filter returns true for every exception, logging through Logger and
          // falling back to the empty array passed here.
          return SafeInvoker.GetFilteredWithLogger<byte[]>(Logger, () => Fennetor.IO.File.ReadAllBytes(fileInfo), Array.Empty<byte>(), exception => true, null);
        }
      }
    }

    /// <summary>
    /// Only these modes have their files copied into the case repository by SaveCollection. Mode 2
    /// resolves under the case-data root in FilePath, but is not in this list.
    /// </summary>
    private static bool AllowCaching(DbFile dbFile)
    {
      switch (dbFile.ArtifactFileMode)
      {
        case (ArtifactFileMode)3:
        case (ArtifactFileMode)4:
        case (ArtifactFileMode)5:
        case (ArtifactFileMode)6:
        case (ArtifactFileMode)9:
        case (ArtifactFileMode)12:
        case (ArtifactFileMode)13:
          return true;
        default:
          return false;
      }
    }

    private FileInfo OpenFileInfo()
    {
      var filePath = FilePath;
      // Network paths are checked before the carved mode, so a carved file with a network-style
      // path is opened as a network file.
      if (FileTypeResolver.IsNetworkPath(filePath))
      {
        return SafeInvoker.GetFiltered<FileInfo>(() => FileInfoModel.Create(filePath, NativeAddress, NativeParentAddress), null, null, exception => "Cannot open file " + filePath);
      }
      if (ArtifactFileMode == (ArtifactFileMode)2)
      {
        return TryLoadCarvedFile();
      }
      // Every other unsaved file yields null after a trace message.
      Logger?.Trace("Filepath '{0}' is not supported by IO", filePath);
      return null;
    }

    /// <summary>
    /// Profile must not be null. The byte provider is created lazily by the factory and prefers the
    /// volume partition over the whole disk.
    /// </summary>
    private FileInfo TryLoadCarvedFile()
    {
      Func<IByteProvider> providerFactory;
      var volumePartition = Profile.VolumePartition;
      if (volumePartition != null)
      {
        providerFactory = () => volumePartition.ByteProvider();
      }
      else
      {
        var disk = Disk;
        providerFactory = () => disk.Bytes();
      }

      var partition = Profile.Partition;
      // The absolute start is Offset plus the partition start. For example, Offset 4096 in a
      // partition at 1048576 gives 1052672.
      long partitionOffset = partition != null ? partition.Offset : 0L;
      return new CarvedFileInfo(providerFactory, fileName, Offset + partitionOffset, Length);
    }

    /// <summary>
    /// Mode 0 has no data stream. A saved file is served by the repository from CaseDataId, and an
    /// unsaved one is opened from its path or carved region. Callers own and dispose the result, as
    /// Data does.
    /// </summary>
    public FileInfo FileInfo
    {
      get
      {
        if (ArtifactFileMode == (ArtifactFileMode)0)
        {
          return null;
        }

        string filePath = FilePath;
        if (!IsSavedToDb)
        {
          return OpenFileInfo();
        }
        return AppServices.Repository.CreateFile(CaseDataId, filePath, this);
      }
    }

    [Obsolete("Use FileInfo instead for data stream access. Use GuiFriendlyFilePath if you need path for the GUI")]
    public string FilePath
    {
      // Empty directoryName yields an empty string. The listed modes are rooted at the case-data
      // root, and every other mode returns the stored value unchanged.
      get
      {
        if (string.IsNullOrEmpty(directoryName))
        {
          return string.Empty;
        }
        switch(ArtifactFileMode)
        {
          case (ArtifactFileMode)2:
          case (ArtifactFileMode)3:
          case (ArtifactFileMode)4:
          case (ArtifactFileMode)5:
          case (ArtifactFileMode)6:
          case (ArtifactFileMode)9:
          case (ArtifactFileMode)12:
          case (ArtifactFileMode)13:
          {
            return Fennetor.IO.Path.Combine(CaseStorage.GetCaseDataRoot(), directoryName);
          }
        }
        return directoryName;
      }
      set
      {
        // A null or empty value clears directoryName to null and leaves FileType as it is.
        if (string.IsNullOrEmpty(value))
        {
          directoryName = null;
          return;
        }

        directoryName = value;
        if (string.IsNullOrWhiteSpace(FileType))
        {
          FileType = Fennetor.IO.Path.GetExtension(value, true)?.ToLower();
        }
      }
    }

    public string GuiFriendlyFilePath
    {
      // Modes 1, 7 and 11 show the full path. Every other mode shows only the file name.
      get
      {
        switch(ArtifactFileMode)
        {
          case (ArtifactFileMode)1:
          case (ArtifactFileMode)7:
          case (ArtifactFileMode)11:
          {
            return FilePath;
          }
        }
        return FileName;
      }
    }

    /// <summary>
    /// Equality depends on Id alone. Path, category and content are not compared.
    /// </summary>
    public virtual bool Equals(DbFile other)
    {
      if(other != null)
      {
        return Id == other.Id;
      }
      return false;
    }

    /// <summary>
    ///  Use cautious using this statement, reset case data ID.
    ///  Using this method you say that your file will saved as a new one
    /// </summary>
    public void ResetCaseDataId()
    {
      // Puts the file back to unsaved, so the next SaveCollection copies it to the repository
      // again if its mode allows caching.
      CaseDataId = -2L;
    }

    public static SortKey[] GetCreationTimeLinks(SortKey sortKey)
    {
      return SortKey.FromNames(sortKey, new[] { FileCreationTimeColumn }, null);
    }

    /// <summary>
    /// Ordinal, case-sensitive match against "MetaProperties" only.
    /// </summary>
    public bool Matches(string columnName)
    {
      return MetaPropertiesColumn.Equals(columnName);
    }

    /// <summary>
    /// Returns null for an unknown key. A null key makes Dictionary.TryGetValue throw.
    /// </summary>
    public object GetMetaValue(string storedValueKey)
    {
      object result;
      metaVaues.TryGetValue(storedValueKey, out result);
      return result;
    }

    public void Unprotect()
    {
      // Inserts the row and stores the meta values in one transaction. Unlike SaveMetaProperties,
      // it neither assigns owners to the catalog items nor inserts them.
      MainDbInstance.RunWithTransaction(new Action<IDbTransaction>(SaveWithTransaction));
    }

    public void SaveWithTransaction(IDbTransaction transaction)
    {
      // The row is inserted first, so the meta values written next have an entity to belong to.
      ModelHelper.InsertEntityInTransaction(transaction, this);
      StoreMetaValues(transaction);
    }

    public void AddMetaProperty(string key, string value, object content, Func<string, Resource> resourceFactory)
    {
      // resourceFactory is called with the key to obtain the Resource.
      AddMetaProperty(resourceFactory(key), value, content);
    }

    public void AddMetaProperty(Resource resource, string value, object content)
    {
      // Skipped only when both are empty. A non-blank value or a non-null content on its own is
      // enough to attach.
      if (string.IsNullOrWhiteSpace(value) && content == null)
      {
        return;
      }
      AttachMetaProperty(new CatalogItem((IDbFile)this, resource, value, content, RecordCache.FindEntry));
    }

    public void AttachMetaProperty(CatalogItem metaValue)
    {
      metaValuesProcessed.Add(metaValue);
      var filter = metaValue.Identity() as PropertyFilter;
      if (filter != null)
      {
        // A later item with the same column name replaces the earlier value. The processed list
        // keeps every item.
        metaVaues[filter.GetColumnName()] = metaValue.Payload();
      }
    }

    /// <summary>
    /// Must run after this file's row has an Id, because AssignOwner copies Id into each item
    /// before the items are inserted.
    /// </summary>
    public void SaveMetaProperties(IDbTransaction transaction)
    {
      if (metaValuesProcessed.Count <= 0)
      {
        return;
      }
      StoreMetaValues(transaction);
      metaValuesProcessed.ForEach(new Action<CatalogItem>(AssignOwner));
      ModelHelper.InsertEnumerableInTransaction(transaction, metaValuesProcessed);
    }

    private void StoreMetaValues(IDbTransaction transaction)
    {
      // Nothing is written when the list is empty. An engine other than Sqlite or PostgreSql also
      // writes nothing.
      if (metaValuesProcessed.Count == 0)
      {
        return;
      }
      var dbEngine = CurrentCaseDbEngine;
      if (dbEngine == DbEngine.Sqlite)
      {
        StoreMetaValuesAsColumns(transaction);
      }
      else if (dbEngine == DbEngine.PostgreSql)
      {
        StoreMetaValuesJson(transaction);
      }
    }

    private void StoreMetaValuesAsColumns(IDbTransaction transaction)
    {
      var fieldNames = new List<string>();
      var fieldValues = new List<object>();
      // Items without a PropertyFilter identity are skipped. The rest become name/value pairs in
      // attach order.
      metaValuesProcessed.ForEach(metaValue =>
      {
        var filter = metaValue.Identity() as PropertyFilter;
        if (filter == null)
        {
          return;
        }
        fieldNames.Add(filter.GetColumnName());
        fieldValues.Add(metaValue.Payload());
      });
      ModelHelper.InsertFieldValues(transaction, this, fieldNames, fieldValues);
    }

    private void StoreMetaValuesJson(IDbTransaction transaction)
    {
      var values = new Dictionary<string, object>();
      foreach (var metaValueProc in metaValuesProcessed)
      {
        var filter = metaValueProc.Identity() as PropertyFilter;
        if (filter != null)
        {
          // A later item with the same column name overwrites the earlier one before the single
          // JSON update is made.
          values[filter.GetColumnName()] = metaValueProc.Payload();
        }
      }
      ModelHelper.UpdateWithValues(transaction, this, MetaPropertiesColumn, values);
    }

    public static int CountItems<TModel>(IReadOnlyCollection<TModel> models, EvidenceWriter writer, Func<TModel, bool> suchThatPredicate = null) where TModel : DbFile
    {
      // An empty collection returns 0 without opening a transaction. Otherwise the count comes
      // from SaveCollection's row insert.
      return models.Count == 0 ? 0 : MainDbInstance.QueryWithTransaction<int>(transaction => SaveCollection(transaction, models, writer, suchThatPredicate));
    }

    public static int SaveCollection<TModel>(IDbTransaction transaction, IReadOnlyCollection<TModel> models, EvidenceWriter writer, Func<TModel, bool> suchThatPredicate = null) where TModel : DbFile
    {
      // Selects only cacheable files that are not yet saved, and writes their data to the
      // repository before any row is inserted.
      var filesToWrite = models
        .Where(c => AllowCaching(c) && !c.IsSavedToDb)
        .Select(c => Tuple.Create<ArtifactRecord, string>(c, c.FilePath))
        .ToList();
      AppServices.Repository.WriteTexts(filesToWrite, true);

      var item = models.FirstOrDefault();
      // Reached with an empty collection only after WriteTexts has been given the empty list.
      if (item == null)
      {
        return 0;
      }

      var result = ModelHelper.InsertEnumerableInTransaction(transaction, models);
      ArtifactEntry.SaveAll<TModel>(MainDbInstance, transaction, models);
      EnumerableExtensions.ForEach<TModel>(models, c => c.SaveMetaProperties(transaction));

      // The category comes from the first item only, so the batch must share a single DbFileType,
      // as SaveGroupedByFileType guarantees. Rows of the listed categories are inserted but never
      // passed to the writer.
      switch (item.DbFileType)
      {
        case ArtifactCategory.Option6:
        case ArtifactCategory.Option8:
        case ArtifactCategory.Option10:
        case ArtifactCategory.Option11:
        case ArtifactCategory.Option13:
        case ArtifactCategory.Option14:
        case ArtifactCategory.Option16:
          return result;
      }

      // The filtered set is materialised so its Count can be checked, and the writer is skipped
      // when nothing passes.
      IReadOnlyCollection<TModel> modelsToWrite = suchThatPredicate == null ? models : models.Where(suchThatPredicate).ToList();
      if (modelsToWrite.Count > 0)
      {
        writer.SaveEachDbFile<TModel>(modelsToWrite);
      }
      return result;
    }

    public static void SaveList(IList<DbFile> source, EvidenceWriter writer)
    {
      if (source.Count == 0)
        return;

      // Every group is saved inside one transaction.
      MainDbInstance.RunWithTransaction(transaction => SaveGroupedByFileType(transaction, source, writer));
    }

    public static void SaveGroupedByFileType(IDbTransaction transaction, IEnumerable<DbFile> source, EvidenceWriter writer)
    {
      // Grouping by category keeps each SaveCollection batch uniform, as its first-item category
      // check needs.
      foreach (var dbFileGroup in source.GroupBy(c => c.DbFileType))
      {
        SaveCollection<DbFile>(transaction, dbFileGroup.ToList(), writer, null);
      }
    }

    public static ArtifactOrigin CreateArtifactOrigin(IProfile profile, FileInfo actualFile, long ntfsFileRecordNumber = -1, long ntfsFileRecordSeqNumber = -1)
    {
      // Reuses the profile's existing origin file or adds one. The -1 defaults stand for record
      // numbers that were not supplied.
      var originFile = profile.GetOrAddOriginFile(actualFile);
      return new ArtifactOrigin(originFile, ntfsFileRecordNumber, ntfsFileRecordSeqNumber, OriginType.General);
    }

    public static ArtifactOrigin CreateProfileArtifactOrigin(IProfile profile)
    {
      // Wraps the profile path as a file with zero native addresses, and disposes it after the
      // origin is built.
      using (var profileAsFile = FileInfoModel.Create(profile.Path, 0ul, 0ul))
      {
        return CreateArtifactOrigin(profile, profileAsFile, -1, -1);
      }
    }

    private void LoadMetaValues(DbEngine dbEngine, IDataReader reader)
    {
      // Replaces the dictionary for both known engines. Any other engine keeps what the object
      // already held.
      switch (dbEngine)
      {
        case DbEngine.PostgreSql:
        {
          metaVaues = JsonSql.ReadDictionary<string>(reader, MetaPropertiesColumn);
          break;
        }
        case DbEngine.Sqlite:
        {
          metaVaues = ParceMetaValuesJson(reader);
          break;
        }
      }
    }

    public static string GetOffsetColumn(DbEngine dbEngine)
    {
      // Used both in the stored field list and in the reader lookup, so the offset column name
      // matches for each engine.
      return ColumnNames.OffsetColumnName(dbEngine);
    }

    private static Dictionary<string, object> ParceMetaValuesJson(IDataReader reader)
    {
      var result = new Dictionary<string, object>();
      // On Sqlite each record name is its own column. DBNull values are skipped, and the others
      // are kept as raw reader objects. Dictionary.Add requires the record names to be unique.
      foreach (var prop in GetJsonPropertiesList(DbEngine.Sqlite))
      {
        var valueJson = reader[prop];
        if (!(valueJson is DBNull))
        {
          result.Add(prop, valueJson);
        }
      }
      return result;
    }

    private static IEnumerable<string> GetJsonPropertiesList(DbEngine dbEngine)
    {
      if (dbEngine == DbEngine.Sqlite)
      {
        return RecordCache.GetRecordNames();
      }
      return new[] { MetaPropertiesColumn };
    }

    int IOrderedItem.GetProfileId()
    {
      // The explicit implementation cannot be reached through a DbFile-typed this, so the call
      // resolves to the member visible on DbFile and does not recurse. The same holds for the
      // three methods below.
      return this.GetProfileId();
    }

    void IOrderedItem.SetProfileId(int value)
    {
      this.SetProfileId(value);
    }

    int IOrderedItem.GetDiskId()
    {
      return this.GetDiskId();
    }

    void IOrderedItem.SetDiskId(int value)
    {
      this.SetDiskId(value);
    }

    private void AssignOwner(CatalogItem metaValue)
    {
      // Sets the catalog item's owning file id to this file's current Id.
      metaValue.SetFileId(Id);
    }
  }
}
