/*
 * Classifies files into ArtifactCategory values and builds the matching DbFile, Picture, Video,
 * Audio or Document records for each way a file can enter a case. Classification starts from an
 * extension, a MIME signature or a ContentFormat, and the extension path is the one most others
 * reach. For ogg, the extension alone does not decide and the media type does. The factory methods
 * take that category, pick the subclass and set the ArtifactFileMode that records how the file was
 * found, and many of them then call DbFileExtensions.AttachToProfile. BuildArtifactRecord goes the
 * other way and flattens a finished DbFile into a CacheEntry2 record.
 */
using System;
using System.Linq;
using System.Drawing;
using Fennetor.IO;
using Fennetor.IO.Hash;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Document;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.SystemFiles;
using EvidenceCenter.DataModel.Video;
using EvidenceCenter.DataModel.Audio;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Helpers;
using Fennetor.Core.DataModel;
using Path = Fennetor.IO.Path;

public static class FileTypeResolver
{
    /// <summary>
    /// Placeholder FileName given to pictures built from raw bytes in CreatePictureFromBytes, which
    /// have no name of their own.
    /// </summary>
    private const string unknownFilename = "<Unknown>";

    /// <summary>
    /// Compared after any leading dot is removed; IsOggFile is the only place it is checked.
    /// </summary>
    private const string OGG = "ogg";
    private const string VPTT = "vptt";
    /// <summary>
    /// The next three are matched against the part of a MIME type before the first '/', in
    /// GetFileTypeByMimeType.
    /// </summary>
    private const string AUDIO = "audio";
    private const string TEXT = "text";
    private const string VIDEO = "video";
    /// <summary>
    /// Returned by GetFileTypeByMimeType for an empty MIME type or an unmatched media type. It is
    /// not the fallback of the extension path, which returns Option255.
    /// </summary>
    private const ArtifactCategory DefaultFileType = ArtifactCategory.Option5;

    /// <summary>
    /// Holds the extension being classified so its methods can be passed as Func&lt;string,
    /// bool&gt; predicates to Any over each extension list. All four methods make the same
    /// TextUtil.AreEqual comparison against Value.
    /// </summary>
    private sealed class ValueMatcher {
        public string Value;

        internal bool MatchesPrimary (string other) {
            return TextUtil.AreEqual (Value, other);
        }

        internal bool MatchesSecondary (string other) {
            return TextUtil.AreEqual (Value, other);
        }

        internal bool MatchesTertiary (string other) {
            return TextUtil.AreEqual (Value, other);
        }

        internal bool MatchesAlias (string other) {
            return TextUtil.AreEqual (Value, other);
        }
    }

    /// <summary>
    /// Empty or null input gives Option255. One leading dot is stripped, so ".zip" and "zip"
    /// classify the same, but "..zip" keeps one dot. The ogg and vptt checks come before the lists,
    /// so they win even if a list also holds them. The lists are then tried in a fixed order and
    /// the first list that contains the extension decides. Anything unmatched ends as Option255.
    /// </summary>
    public static ArtifactCategory GetFileTypeByExtension(string extension) {
        ValueMatcher matcher = new ValueMatcher ();
        matcher.Value = extension;
        if (string.IsNullOrEmpty (matcher.Value))
            return ArtifactCategory.Option255;
        if (matcher.Value.StartsWith ("."))
            matcher.Value = matcher.Value.Substring (1);
        if (IsOggFile (matcher.Value))
            return ArtifactCategory.Option5;
        if (TextUtil.AreEqual (matcher.Value, VPTT))
            return ArtifactCategory.Option5;
        if (FileExtensions2.ArchiveExtensions ().Any (new Func<string, bool> (matcher.MatchesPrimary)))
            return ArtifactCategory.Option1;
        if (FileExtensions2.DocumentExtensions ().Any (new Func<string, bool> (matcher.MatchesSecondary)))
            return ArtifactCategory.Option5;
        if (FileExtensions2.LinkFileExtensions ().Any (new Func<string, bool> (matcher.MatchesTertiary)))
            return ArtifactCategory.Option2;
        if (FileExtensions2.ExecutableExtensions ().Any (new Func<string, bool> (matcher.MatchesAlias)))
            return ArtifactCategory.Option15;
        return ArtifactCategory.Option255;
    }

    public static ArtifactCategory GetFileTypeByPath(string path) {
        // Only the extension of the path counts, so a file with no extension classifies as
        // Option255.
        return GetFileTypeByExtension (Path.GetExtension (path, true));
    }

    /// <summary>
    /// Whitespace-only input is false here, while GetFileTypeByExtension only rejects null or empty
    /// before calling this.
    /// </summary>
    public static bool IsOggFile(string extension) {
        if (string.IsNullOrWhiteSpace (extension))
            return false;
        if (extension.StartsWith ("."))
            extension = extension.Substring (1);
        return TextUtil.AreEqual (extension, OGG);
    }

    /// <summary>
    /// Splits on '/' and keeps index 0. For example, "audio/ogg" yields "audio" and so Option15,
    /// while "video/ogg" yields "video" and so Option5. A string with no '/' is compared whole.
    /// </summary>
    private static ArtifactCategory GetFileTypeByMimeType(string mimeType) {
        if (string.IsNullOrWhiteSpace (mimeType))
            return DefaultFileType;
        string mediaType = mimeType.Split ('/') [0];
        if (TextUtil.AreEqual (AUDIO, mediaType))
            return ArtifactCategory.Option15;
        if (TextUtil.AreEqual (TEXT, mediaType))
            return ArtifactCategory.Option2;
        if (TextUtil.AreEqual (VIDEO, mediaType))
            return ArtifactCategory.Option5;
        return DefaultFileType;
    }

    /// <summary>
    /// Walks the extensions that FileExtensions.FindNamesByValue returns for the MIME type and
    /// stops at the first one that classifies as something other than Option255. An ogg extension
    /// stops the walk at once and hands the decision to the media type, even if that yields
    /// DefaultFileType. If nothing is found, or the sequence is empty, the result stays Option255.
    /// </summary>
    public static ArtifactCategory DetectFileType(string mimeType) {
        ArtifactCategory result = ArtifactCategory.Option255;
        foreach (string extension in FileExtensions.FindNamesByValue (mimeType)) {
            if (IsOggFile (extension))
                return GetFileTypeByMimeType (mimeType);
            result = GetFileTypeByExtension (extension);
            if (result != ArtifactCategory.Option255)
                return result;
        }
        return result;
    }

    /// <summary>
    /// Uses Name for the extension and Signature as the MIME type. A present extension wins over
    /// the signature, except for ogg, where the media type decides. Only a file with no extension
    /// falls back to the MIME-driven search in DetectFileType.
    /// </summary>
    private static ArtifactCategory GetFileTypeFromMetadata(IFileMetadata2 metadata) {
        string extension = Path.GetExtension (metadata.Name, true);
        string mimeType = metadata.Signature;
        if (IsOggFile (extension))
            return GetFileTypeByMimeType (mimeType);
        if (!string.IsNullOrEmpty (extension))
            return GetFileTypeByExtension (extension);
        return DetectFileType (mimeType);
    }

    /// <summary>
    /// Code1 is the only kind that looks at the path. Code17 is tested after the switch, and any
    /// kind not named here gives Option255.
    /// </summary>
    public static ArtifactCategory GetFileTypeFromKind(ContentFormat kind, string path) {
        switch (kind) {
            case ContentFormat.Code4:
                return ArtifactCategory.Option1;
            case ContentFormat.Code1:
                return GetFileTypeByPath (path);
            case ContentFormat.Code3:
                return ArtifactCategory.Option15;
            case ContentFormat.Code2:
                return ArtifactCategory.Option255;
        }
        if (kind == ContentFormat.Code17)
            return ArtifactCategory.Option5;
        return ArtifactCategory.Option255;
    }

    /// <summary>
    /// Classifies the attachment from its own name and signature, then picks the subclass by
    /// category, with Option255 falling to a plain DbFile. The byte size is taken from the Flags
    /// property and the path from Comment.
    /// </summary>
    internal static DbFile CreateArtifactFile(IProfile profile, Attachment attachment) {
        DbFile item;
        ArtifactCategory type = GetFileTypeFromMetadata (attachment);
        switch (type) {
            case ArtifactCategory.Option1:
                item = new Picture ();
                break;
            case ArtifactCategory.Option2:
                item = new EvidenceCenter.DataModel.Document.Document ();
                break;
            case ArtifactCategory.Option5:
                item = new EvidenceCenter.DataModel.Video.Video ();
                break;
            case ArtifactCategory.Option15:
                item = new EvidenceCenter.DataModel.Audio.Audio ();
                break;
            default:
                item = new DbFile (ArtifactCategory.Option255);
                break;
        }
        item.FileSizeInBytes = (long)attachment.Flags;
        // Only NUL characters are stripped, see TrimWhitespace.
        item.FileName = TrimWhitespace (attachment.Name);
        item.FilePath = attachment.Comment;
        item.ArtifactFileMode = ArtifactFileMode.Attachment;
        Picture picture = item as Picture;
        // The picture size is read with a null FileInfo, after the name and path are set.
        if (picture != null)
            ImageSizeReader.UpdatePictureSize (picture, null);
        // Attaching comes last, once every field is filled in.
        DbFileExtensions.AttachToProfile (item, profile);
        return item;
    }

    /// <summary>
    /// Trims only '\0' from both ends, not spaces. For example, "a.jpg\0\0" becomes "a.jpg", and "
    /// a " stays as it is. Null, empty or whitespace-only input is returned unchanged.
    /// </summary>
    public static string TrimWhitespace(string value) {
        if (!string.IsNullOrWhiteSpace (value))
            return value.Trim ('\0');
        return value;
    }

    /// <summary>
    /// True for paths that start with "image:", for a drive-letter form such as "C:\x" (more than
    /// two characters with ':' second), or for a UNC path. "C:" alone has length 2 and so reaches
    /// only the UNC test.
    /// </summary>
    public static bool IsNetworkPath(string path) {
        if (string.IsNullOrEmpty (path))
            return false;
        if (path.StartsWith ("image:"))
            return true;
        if (path.Length > 2 && path [1] == ':')
            return true;
        return Path.IsUncPath (path);
    }

    /// <summary>
    /// The category comes from the extension of the name, not of path. The parent must be non-null,
    /// because its Id and Profile are read. The new file is marked Embedded and attached to the
    /// parent's profile.
    /// </summary>
    public static DbFile CreateChildFile(string name, DbFile parent, long size, string path = "") {
        DbFile file;
        ArtifactCategory type = GetFileTypeByPath (name);
        switch (type) {
            case ArtifactCategory.Option1:
                file = new Picture ();
                break;
            case ArtifactCategory.Option2:
                file = new EvidenceCenter.DataModel.Document.Document ();
                break;
            case ArtifactCategory.Option5:
                file = new EvidenceCenter.DataModel.Video.Video ();
                break;
            case ArtifactCategory.Option15:
                file = new EvidenceCenter.DataModel.Audio.Audio ();
                break;
            default:
                file = new DbFile (ArtifactCategory.Option255);
                break;
        }
        file.ArtifactFileMode = ArtifactFileMode.Embedded;
        file.ParentId = parent.Id;
        file.FileSizeInBytes = size;
        file.FileName = name;
        file.FilePath = path;
        IProfile profile = parent.Profile;
        DbFileExtensions.AttachToProfile (file, profile);
        return file;
    }

    /// <summary>
    /// The caller chooses the category, and each subclass gets the profile through its constructor.
    /// AttachToProfile is not called here, unlike CreateChildFile.
    /// </summary>
    public static DbFile CreateTypedFile(IProfile profile, ArtifactCategory type, string name, string path, long size, DateTime creationTime) {
        DbFile file;
        switch (type) {
            case ArtifactCategory.Option5:
                file = new EvidenceCenter.DataModel.Video.Video (profile);
                break;
            case ArtifactCategory.Option2:
                file = new EvidenceCenter.DataModel.Document.Document (profile);
                break;
            case ArtifactCategory.Option1:
                file = new Picture (profile);
                break;
            case ArtifactCategory.Option15:
                file = new EvidenceCenter.DataModel.Audio.Audio (profile);
                break;
            default:
                file = new DbFile (profile, ArtifactCategory.Option255);
                break;
        }
        file.FileName = name;
        file.FilePath = path;
        file.FileSizeInBytes = size;
        file.FileCreationTime = creationTime;
        file.ArtifactFileMode = ArtifactFileMode.AndroidFileContainer;
        return file;
    }

    /// <summary>
    /// FileName is set to the full path as well as FilePath. The FileInfo from the file is disposed
    /// as soon as its metadata has been loaded.
    /// </summary>
    public static DbFile CreateFileFromPath(string path) {
        DbFile file = new DbFile {
            ArtifactFileMode = ArtifactFileMode.Common,
            FileName = path,
            FilePath = path
        };
        using (Fennetor.IO.FileInfo fileInfo = file.FileInfo) {
            file.LoadFileMetadata (fileInfo);
        }
        return file;
    }

    /// <summary>
    /// Sets the mode and path, then loads metadata from the caller's FileInfo. The caller keeps
    /// that FileInfo and disposes it.
    /// </summary>
    public static void ApplyFileInfo(DbFile file, Fennetor.IO.FileInfo fileInfo) {
        file.ArtifactFileMode = ArtifactFileMode.Common;
        file.FilePath = fileInfo.FullName;
        file.LoadFileMetadata (fileInfo);
    }

    public static DbFile CreateThumbnailFile(ThumbnailProfile profile, Fennetor.IO.FileInfo fileInfo) {
        return new DbFile (ArtifactCategory.Option11, profile, fileInfo);
    }

    /// <summary>
    /// When a stream is given, the size is read from the stream together with fileInfo. Otherwise
    /// it is read from fileInfo alone. The picture is marked Thumbnail.
    /// </summary>
    public static Picture CreatePicture(string name, string path, DateTime modificationTime, long size, long offset, int parentId, Fennetor.IO.FileInfo fileInfo, System.IO.Stream stream = null) {
        Size imageSize = stream != null
            ? ImageSizeReader.GetSizeFromStream (fileInfo, stream)
            : ImageSizeReader.GetSize (fileInfo);
        return BuildPicture (name, path, modificationTime, imageSize.Width, imageSize.Height, size, offset, parentId, ArtifactFileMode.Thumbnail);
    }

    private static Picture BuildPicture(string name, string path, DateTime modificationTime, int width, int height, long size, long offset, int parentId, ArtifactFileMode mode) {
        Picture picture = new Picture {
            ArtifactFileMode = mode,
            FileName = name,
            FilePath = path,
            FileModificationTime = modificationTime,
            Width = width,
            Height = height,
            FileSizeInBytes = size,
            Offset = offset
        };
        // ParentId is set after the initializer, together with the other fields.
        picture.ParentId = parentId;
        return picture;
    }

    /// <summary>
    /// Only the mode and size are set in the initializer; the profile and path go through the
    /// Picture constructor.
    /// </summary>
    public static Picture CreateSizedPicture(IProfile profile, string path, long size) {
        return new Picture (profile, path) {
            ArtifactFileMode = ArtifactFileMode.Thumbnail,
            FileSizeInBytes = size
        };
    }

    /// <summary>
    /// Builds only the in-memory picture with ThumbnailLink mode, without reading a file and
    /// without attaching it to a profile.
    /// </summary>
    public static Picture CreateDimensionedPicture(string name, string path, int width, int height) {
        return new Picture {
            ArtifactFileMode = ArtifactFileMode.ThumbnailLink,
            FileName = name,
            FilePath = path,
            Width = width,
            Height = height
        };
    }

    public static Picture CreatePictureForFile(Fennetor.IO.FileInfo fileInfo, IProfile profile) {
        Size size = ImageSizeReader.GetSize (fileInfo);
        return CreatePictureForFileWithSize (fileInfo, profile, size.Width, size.Height);
    }

    /// <summary>
    /// All three timestamps come from the UTC properties of the FileInfo, and the size is its
    /// Length.
    /// </summary>
    public static Picture CreatePictureForFileWithSize(Fennetor.IO.FileInfo fileInfo, IProfile profile, int width, int height) {
        return new Picture (profile) {
            ArtifactFileMode = ArtifactFileMode.ThumbnailFile,
            FileName = fileInfo.Name,
            FilePath = fileInfo.FullName,
            FileCreationTime = fileInfo.CreationTimeUtc,
            FileAccessTime = fileInfo.LastAccessTimeUtc,
            FileModificationTime = fileInfo.LastWriteTimeUtc,
            Width = width,
            Height = height,
            FileSizeInBytes = fileInfo.Length
        };
    }

    /// <summary>
    /// The offset argument is stored as TimePositionMilliseconds, not as Offset. The path is used
    /// as FileName, and FilePath is left unset.
    /// </summary>
    public static Picture CreateVideoFrame(IProfile profile, int parentId, string path, Size size, long fileLength, long offset) {
        Picture picture = new Picture (profile) {
            ArtifactFileMode = ArtifactFileMode.Keyframe,
            FileName = path,
            Height = size.Height
        };
        picture.ParentId = parentId;
        picture.TimePositionMilliseconds = offset;
        picture.Width = size.Width;
        picture.FileSizeInBytes = fileLength;
        return picture;
    }

    public static DbFile CreateApplicationFile(ApplicationProfile profile, Fennetor.IO.FileInfo fileInfo) {
        return new DbFile (ArtifactCategory.Option16, profile, fileInfo);
    }

    /// <summary>
    /// Every carved artifact gets Carved mode and DeletedStatus.Carved, whatever its category.
    /// Categories without a case here fall to a plain DbFile with Option255. The preview defaults
    /// to an empty string.
    /// </summary>
    public static DbFile CreateTypedArtifact(ArtifactCategory type, string name, long offset, long size, string preview = "") {
        DbFile file;
        switch (type) {
            case ArtifactCategory.Option11:
                file = new EvidenceCenter.Analyzers.Thumbnails.ThumbnailFile ();
                break;
            case ArtifactCategory.Option6:
                file = new EvidenceCenter.Analyzers.SystemEventLog.EventLogFile ();
                break;
            case ArtifactCategory.Option1:
                file = new Picture ();
                break;
            case ArtifactCategory.Option4:
                file = new FileLink ();
                break;
            case ArtifactCategory.Option8:
                file = new EvidenceCenter.Analyzers.MimeFile ();
                break;
            case ArtifactCategory.Option15:
                file = new EvidenceCenter.DataModel.Audio.Audio ();
                break;
            case ArtifactCategory.Option5:
                file = new EvidenceCenter.DataModel.Video.Video ();
                break;
            case ArtifactCategory.Option2:
                file = new EvidenceCenter.DataModel.Document.Document ();
                break;
            default:
                file = new DbFile (ArtifactCategory.Option255);
                break;
        }
        file.ArtifactFileMode = ArtifactFileMode.Carved;
        file.IsDeleted = DeletedStatus.Carved;
        file.FileName = name;
        file.Offset = offset;
        file.FileSizeInBytes = size;
        file.TextPreview = preview;
        return file;
    }

    /// <summary>
    /// The data array must be non-null, because its Length becomes the size. The picture is
    /// attached and typed before ExtractArtifact and SaveBytes run. The size update runs last,
    /// after the bytes are saved.
    /// </summary>
    public static DbFile CreatePictureFromBytes(IProfile profile, byte[] data, string fileType, ArtifactOrigin origin) {
        Picture picture = new Picture (profile);
        picture.ArtifactFileMode = ArtifactFileMode.Embedded;
        picture.FileName = unknownFilename;
        DbFileExtensions.AttachToProfile (picture, profile);
        picture.FileSizeInBytes = (long)data.Length;
        picture.FileType = fileType;
        CarvedArtifacts.ExtractArtifact<Picture> (picture, origin);
        CaseStorage.SaveBytes (picture, data);
        ImageSizeReader.UpdatePictureSize (picture, null);
        return picture;
    }

    /// <summary>
    /// A file that does not exist becomes a FileLink picture built from its path and attached. An
    /// existing file becomes a Common picture that keeps a reference path.
    /// </summary>
    public static DbFile CreateFileArtifact(IProfile profile, Fennetor.IO.FileInfo fileInfo, ArtifactOrigin origin) {
        if (!fileInfo.Exists)
            return CreatePictureFromPath (profile, fileInfo.FullName, origin, true);
        return CreateReferencedPicture (profile, fileInfo);
    }

    private static DbFile CreateReferencedPicture(IProfile profile, Fennetor.IO.FileInfo fileInfo) {
        // Exists was true just before this call, so the null return of CreatePictureFromFile is
        // expected only if the file goes away in between.
        Picture picture = CreatePictureFromFile (profile, fileInfo, ArtifactFileMode.Common);
        picture.NotStoredArtifactPath = CarvedArtifacts.ResolveDbFile (picture);
        return picture;
    }

    /// <summary>
    /// Attaching can be turned off for callers that attach the picture themselves. Extraction runs
    /// after the optional attach.
    /// </summary>
    public static Picture CreatePictureFromPath(IProfile profile, string path, ArtifactOrigin origin, bool attachToProfile = true) {
        Picture picture = new Picture (profile, path) {
            ArtifactFileMode = ArtifactFileMode.FileLink
        };
        if (attachToProfile)
            DbFileExtensions.AttachToProfile (picture, profile);
        CarvedArtifacts.ExtractArtifact<Picture> (picture, origin);
        return picture;
    }

    /// <summary>
    /// Returns null for a null or missing file instead of a picture. The size is read from fileInfo
    /// before the picture is attached.
    /// </summary>
    public static Picture CreatePictureFromFile(IProfile profile, Fennetor.IO.FileInfo fileInfo, ArtifactFileMode mode = ArtifactFileMode.Common) {
        if (fileInfo == null || !fileInfo.Exists)
            return null;
        Picture picture = new Picture (profile, fileInfo) {
            ArtifactFileMode = mode
        };
        ImageSizeReader.UpdatePictureSize (picture, fileInfo);
        DbFileExtensions.AttachToProfile (picture, profile);
        return picture;
    }

    /// <summary>
    /// Same steps as CreatePictureFromFile, but from a path alone, so the size update gets a null
    /// FileInfo and there is no existence check.
    /// </summary>
    private static Picture CreatePictureFromName(IProfile profile, string path, ArtifactFileMode mode = ArtifactFileMode.Common) {
        Picture picture = new Picture (profile, path) {
            ArtifactFileMode = mode
        };
        ImageSizeReader.UpdatePictureSize (picture, null);
        DbFileExtensions.AttachToProfile (picture, profile);
        return picture;
    }

    /// <summary>
    /// A null profile yields an empty string. Otherwise the bytes are wrapped in a memory stream,
    /// stored as an Avatar case item, and the item's relative path is returned. The stream is
    /// disposed when the call returns.
    /// </summary>
    private static string SaveAvatar(IProfile profile, byte[] data, string name) {
        if (profile == null)
            return string.Empty;
        using (Fennetor.IO.MemoryStream memoryStream = new Fennetor.IO.MemoryStream (data)) {
            return CaseStorage.CreateCaseItemFromStream (profile, CaseDataItemType.Avatar, name, memoryStream).RelativeFilePath.Value;
        }
    }

    /// <summary>
    /// Name, size and UTC times come from file, while the stored path comes from the origin's
    /// ArtifactPath. The picture is not attached to a profile here.
    /// </summary>
    public static Picture CreatePictureFromOrigin(ApplicationProfile profile, string path, ArtifactOrigin artifactOrigin, Fennetor.IO.FileInfo file, ArtifactFileMode type) {
        Picture picture = new Picture (profile, path) {
            ArtifactFileMode = type
        };
        picture.FileName = file.Name;
        picture.FileSizeInBytes = file.Length;
        picture.NotStoredArtifactPath = artifactOrigin.ArtifactPath;
        picture.FileCreationTime = file.CreationTimeUtc;
        picture.FileAccessTime = file.LastAccessTimeUtc;
        picture.FileModificationTime = file.LastWriteTimeUtc;
        ImageSizeReader.UpdatePictureSize (picture, null);
        return picture;
    }

    /// <summary>
    /// The video is built from fileInfo and attached through profile.AttachKeyAbstraction instead
    /// of DbFileExtensions.AttachToProfile.
    /// </summary>
    public static void AddVideo(ApplicationProfile profile, Fennetor.IO.FileInfo fileInfo, string fileType) {
        EvidenceCenter.DataModel.Video.Video video = new EvidenceCenter.DataModel.Video.Video (profile, fileInfo);
        video.FileType = fileType;
        video.NotStoredArtifactPath = ArtifactFactory.CreateFromStream (video.Disk, video);
        profile.AttachKeyAbstraction (video);
    }

    /// <summary>
    /// Copies fields one by one into a new CacheEntry2 through its setters, for example file.Id
    /// into SetSize and the MD5 and SHA1 into SetAuthor and SetSource. With no hash info, both of
    /// these get null.
    /// </summary>
    public static IRecordMetadata BuildArtifactRecord(DbFile file) {
        FileHashInfo hashInfo = file.HashInfo;
        IProfile profile = file.Profile;
        string modeName = GetArtifactFileModeName (file.ArtifactFileMode);

        CacheEntry2 record = new CacheEntry2 ();
        record.SetSize (file.Id);
        // Common (referenced) mode maps to an empty name. In that case the name falls back to the file's
        // relative path, and the owner stays empty.
        record.SetName (string.IsNullOrEmpty (modeName) ? Path.ExtractRelativePath (file.GuiFriendlyFilePath) : modeName);
        record.SetPath (file.FileName);
        record.SetHash (string.Empty);
        record.SetOwner (modeName);
        record.SetTags (Array.Empty<string> ());
        record.SetDescription (string.Empty);
        record.SetCreatedUtc (file.FileCreationTime);
        record.SetModifiedUtc (file.FileModificationTime);
        record.SetAccessedUtc (file.FileAccessTime);
        // Any non-zero deleted status counts as deleted, so carved records are included.
        record.SetIsDeleted ((int)file.IsDeleted != 0);
        record.SetLength (file.FileSizeInBytes);
        record.SetAuthor (hashInfo?.Md5);
        record.SetSource (hashInfo?.Sha1);
        record.SetCategory (string.Empty);
        record.SetLabel (file.Disk.GetDisplayName());
        // A positive PartitionId wins. If it is 0 or less, VolumePartitionId is used instead.
        record.SetVersion (profile.PartitionId > 0 ? profile.PartitionId : profile.VolumePartitionId);
        record.SetIdentifier (file.Offset);

        // Only files not yet saved to the database read a FileInfo, and its DeletionTimeUtc goes
        // to SetLastWriteUtc. A null FileInfo leaves that field unset.
        if (!file.IsSavedToDb) {
            using (Fennetor.IO.FileInfo fileInfo = file.FileInfo) {
                if (fileInfo != null)
                    record.SetLastWriteUtc (fileInfo.DeletionTimeUtc);
            }
        }

        IExtractable extractable = file as IExtractable;
        // The pixel count is width times height; for example, 640 by 480 gives 307200.
        if (extractable != null)
            record.SetIndex (extractable.GetWidth () * extractable.GetHeight ());

        Picture picture = file as Picture;
        // Non-picture files are returned marked Available. Pictures are marked Unavailable and
        // also carry their DetectorsResult as title.
        if (picture == null) {
            record.SetKind (Availability2.Available);
            return record;
        }
        record.SetKind (Availability2.Unavailable);
        record.SetTitle (picture.DetectorsResult);
        return record;
    }

    /// <summary>
    /// Named modes get fixed text, and Common gives an empty string, which BuildArtifactRecord
    /// reads as the cue to use the relative path. Every other mode falls back to its enum name in
    /// lower case; for example, Carved becomes "carved".
    /// </summary>
    private static string GetArtifactFileModeName(ArtifactFileMode mode) {
        switch (mode) {
            case ArtifactFileMode.MessageAttachment:
                return "message attachment";
            case ArtifactFileMode.AndroidFileContainer:
                return "Android file container";
            case ArtifactFileMode.Common:
                return string.Empty;
            case ArtifactFileMode.ThumbnailFile:
                return "thumbnail file";
            case ArtifactFileMode.ThumbnailLink:
                return "thumbnail link";
            case ArtifactFileMode.FileLink:
                return "file link";
            default:
                return mode.ToString ().ToLower ();
        }
    }
}
