/*
 * Presents a file held in a case database as a read-only FileInfo. Content comes from OpenRead,
 * which builds a SubStream from the database, location id, name and a chosen length. Length and
 * the three hash getters go through ReadFile, so each call opens a fresh stream and disposes it
 * afterwards. Name and the creation, write and access times come from the IDbFile, the other
 * timestamps return DateTime.MinValue, and every setter discards its value.
 */
using Fennetor.IO;
using Fennetor.IO.Handles;
using System;
using EvidenceCenter.Base;

public sealed class DbFileInfo : FileInfo
{
  private readonly long _fileLocationId;
  private readonly IDbFile _file;
  /// <summary>
  /// Not readonly because Dispose clears it, and any OpenRead after that passes null to SubStream.
  /// </summary>
  private CaseDatabase _caseDatabase;

  internal DbFileInfo(CaseDatabase caseDatabase, string fileNameString, long fileLocationId, IDbFile file) : base(fileNameString)
  {
    _caseDatabase = caseDatabase;
    _fileLocationId = fileLocationId;
    _file = file;
  }

  public override FileStream OpenRead()
  {
    long caseDataLength = _file.CaseDataLength;
    var caseDatabase = _caseDatabase;
    var fileLocation = _fileLocationId;
    var fileName = Name;
    // A positive CaseDataLength wins over FileSizeInBytes: with CaseDataLength 0 and
    // FileSizeInBytes 4096 the stream gets length 4096, while CaseDataLength 1200 gives 1200
    // whatever the file size is.
    long fileLength = caseDataLength > 0 ? caseDataLength : _file.FileSizeInBytes;
    return new SubStream(caseDatabase, fileLocation, fileName, fileLength);
  }

  /// <summary>
  /// ComputeHash reads the whole fresh stream, so each hash call rereads the content from the
  /// database.
  /// </summary>
  public override byte[] GetMd5() => ReadFile(stream =>
  {
    using var md5 = System.Security.Cryptography.MD5.Create();
    return md5.ComputeHash(stream);
  });
    

  public override byte[] GetSha1() => ReadFile(stream =>
  {
    using var sha1 = System.Security.Cryptography.SHA1.Create();
    return sha1.ComputeHash(stream);
  });


  public override byte[] GetSha256() => ReadFile(stream =>
  {
    using var sha256 = System.Security.Cryptography.SHA256.Create();
    return sha256.ComputeHash(stream);
  });

  public override void Dispose()
  {
    _caseDatabase = null;
  }

  public override void Delete()
  {
    // EC is read-only.
  }

  /// <summary>
  /// Opens a stream just to read the length that SubStream reports, which is the value OpenRead
  /// chose.
  /// </summary>
  public override long Length => ReadFile(stream => stream.Length);

  public override string Name => _file.FileName;

  public override bool Exists => AppServices.Repository.TryAdvance(_fileLocationId);

  public override string FullName => string.Empty;

  /// <summary>
  /// The using block disposes the stream even if the method throws.
  /// </summary>
  private T ReadFile<T>(Func<System.IO.Stream, T> method)
  {
    T retVal;
    using (var stream = OpenRead())
      retVal = method(stream);
    return retVal;
  }

  public override string PhysicalFileLocation => Fennetor.IO.Model.FileInfoModel.CopyContentIntoTheTemporaryFile(this);

  public override DirectoryInfo Directory => null;

  public override DateTime CreationTimeUtc
  {
    get => _file.FileCreationTime;
    // Empty so that assignments made through the base class leave the value from the IDbFile
    // unchanged.
    protected set { }
  }

  public override DateTime LastWriteTimeUtc
  {
    get => _file.FileModificationTime;
    protected set { }
  }

  public override DateTime LastAccessTimeUtc
  {
    get => _file.FileAccessTime;
    protected set { }
  }

  public override DateTime LastFileMetadataStatusChangeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(LastFileMetadataStatusChangeUtc), DateTime.MinValue);
    protected set { }
  }

  public override DateTime MftCreationTimeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(MftCreationTimeUtc), DateTime.MinValue);
    protected set { }
  }

  public override DateTime MftLastWriteTimeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(MftLastWriteTimeUtc), DateTime.MinValue);
    protected set { }
  }

  public override DateTime MftLastAccessTimeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(MftLastAccessTimeUtc), DateTime.MinValue);
    protected set { }
  }

  public override DateTime MftLastFileMetadataStatusChangeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(MftLastFileMetadataStatusChangeUtc), DateTime.MinValue);
    protected set { }
  }

  public override DateTime DeletionTimeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(DeletionTimeUtc), DateTime.MinValue);
    protected set { }
  }

  public override DateTime BackupTimeUtc
  {
    get => GetValueOrDefaultForInvalidEcMetadata(nameof(BackupTimeUtc), DateTime.MinValue);
    protected set { }
  }

  /// <summary>
  /// Returns defaultValue whatever propertyName is, so the MFT, deletion and backup times all read
  /// as DateTime.MinValue.
  /// </summary>
  private static T GetValueOrDefaultForInvalidEcMetadata<T>(string propertyName, T defaultValue)
  {
    return defaultValue;
  }

  public override FileAllocationType AllocationType => FileAllocationType.FILE_ATTRIBUTE_RESIDENT;
}
