/*
 * Stores blobs in one append-only binary case file and reads them back by byte offset. Each blob
 * is written as a fixed signature followed by its raw bytes, and the offset of that signature
 * identifies it. Writers share a named mutex: the holder appends straight to the case file, while
 * a caller that does not get it writes to its own thread's queued writer in the Local folder,
 * which FlushLocalCopies later appends to the case file. Initialize must run after construction,
 * because until the mutex exists every write returns without storing anything. Reads open their
 * own FileStreams with ReadWrite sharing and check the signature before any data is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.Core.DataModel;
using Fennetor.IO.Hash;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.ArtifactPathes;

public sealed class CaseDatabase : IExportWriter, IDisposable
{
    /// <summary>
    /// Combined with the case folder, this name gives PathToCaseDb, which ToString returns and
    /// Exists compares against.
    /// </summary>
    public const string DbFileName = @"cases.binary.db";
    public const string LocalFolderName = @"Local";

    /// <summary>
    /// ReadSize returns this for null or empty text, and CopyToCase returns the same value (-1) on
    /// failure, so IsSpecialOffset makes such records read as having no data.
    /// </summary>
    private const long filePathAndTextByteOffset = -1;
    /// <summary>
    /// WriteStreams writes only records whose CaseDataId still equals this value, then replaces it
    /// with the real offset; EmptyDbFile also starts at this value.
    /// </summary>
    public const long NotStoredOffset = -2;

    /// <summary>
    /// Name of the named write mutex: a new GUID when this instance creates the mutex, or the name
    /// carried by CaseDataManagerSerializable when it opens an existing one.
    /// </summary>
    private string CaseIdGuid
    {
        get;
        set;
    }

    private readonly string PathToCaseDb,
                            FolderPath;

    /// <summary>
    /// Stays null until InitializeMutexes succeeds; while it is null, TryAcquireWriter returns
    /// false and every write and flush quietly does nothing.
    /// </summary>
    private Mutex MutexWriteCaseDb;

    /// <summary>
    /// One queued writer per thread, all rooted in the Local folder; trackAllValues is true so that
    /// Values can hand every thread's writer to FlushLocalCopies and Dispose.
    /// </summary>
    private readonly ThreadLocal<QueuedLogWriter> _thrCaseBinaryDb;

    private IBasicLogger Logger;

    /// <summary>
    /// True when this database's path matches caseFolderPath combined with DbFileName, compared
    /// with TextUtil.AreEqual rather than plain string equality.
    /// </summary>
    public bool Exists(string caseFolderPath)
    {
        return TextUtil.AreEqual(this.ToString(), Fennetor.IO.Path.Combine(caseFolderPath, DbFileName));
    }

    public static bool IsSpecialOffset(long byteOffset)
    {
        return byteOffset == filePathAndTextByteOffset || byteOffset == NotStoredOffset;
    }

    /// <summary>
    /// Carries the mutex name, the database path and the folder so that another instance, built
    /// with the constructor below, can open the same mutex and file.
    /// </summary>
    public CaseDataManagerSerializable ExportData() => new CaseDataManagerSerializable { MutexName = CaseIdGuid, DbPath = PathToCaseDb, CaseFolder = FolderPath };

    /// <summary>
    /// The chained constructor computes the default path and creates the Local folder; the exported
    /// path and mutex name then replace its values, and Initialize is still required.
    /// </summary>
    public CaseDatabase(CaseDataManagerSerializable data) : this(data.CaseFolder)
    {
        PathToCaseDb = data.DbPath;
        CaseIdGuid = data.MutexName;
    }

    /// <summary>
    /// UTF-16 is used both to encode in ReadSize and to decode in ReadText, so changing one without
    /// the other corrupts every stored text.
    /// </summary>
    private readonly Encoding Encoding = Encoding.Unicode;

    public CaseDatabase(string folderPath)
    {
        FolderPath = folderPath;
        PathToCaseDb = Fennetor.IO.Path.Combine(folderPath, DbFileName);
        // The Local folder is created up front, while each thread's QueuedLogWriter is only built
        // on first access to Value.
        string thrFolder = Fennetor.IO.Directory.EnsureExistence(
                                Fennetor.IO.Path.Combine(folderPath, LocalFolderName));

        _thrCaseBinaryDb = new ThreadLocal<QueuedLogWriter>( () => new QueuedLogWriter(thrFolder), true);
    }

    public bool IsMutexOpen
    {
        get
        {
            return MutexWriteCaseDb != null;
        }
    }

    /// <summary>
    /// Sets the logger used by every error path, so it must be called before any other member that
    /// may log.
    /// </summary>
    public void Initialize( IBasicLogger logger )
    {
        Logger = logger;

        InitializeMutexes();
    }

    private void InitializeMutexes()
    {
        // With a settings path set, the mutex is expected to exist already under CaseIdGuid; if
        // opening it fails, the error is logged and the mutex stays null, which disables writing.
        if (AppServices.IsSettingsPathSet())
        {
            try
            {
                MutexWriteCaseDb = Mutex.OpenExisting(CaseIdGuid);
            }
            catch (Exception ex)
            {
                Logger.LogError("While {0} write operation mutex was creating, there was an exception:{1}", DbFileName, SafeInvoker.FormatError(ex));
            }
            return;
        }

        // Otherwise a fresh GUID names a new mutex that is created without initial ownership; a
        // false createdNew is only logged, and the returned mutex is still kept and used.
        CaseIdGuid = Guid.NewGuid().ToString();
        bool createdNew;
        MutexWriteCaseDb = new Mutex(false, CaseIdGuid, out createdNew);
        if (!createdNew)
        {
            Logger.LogError("Cannot initialize " + DbFileName);
        }
    }

    #region File (mapped) public methods

    /// <summary>
    /// Returns null for special offsets or a missing signature; otherwise the stream is positioned
    /// just past the signature, at the first payload byte, and the caller owns it.
    /// </summary>
    public System.IO.FileStream OpenFileStream(long offset)
    {
        if (IsSpecialOffset(offset))
            return null;

        return CaseFile.OpenStream(this, offset);
    }

    /// <summary>
    /// The signature is checked before wrapping, so null means the offset is special or holds no
    /// valid entry.
    /// </summary>
    public Fennetor.IO.FileInfo CreateFile(long offset, string path, IDbFile dbFile)
    {
        if (!TryAdvance(offset))
            return null;

        return new DbFileInfo(this, path, offset, dbFile);
    }

    /// <summary>
    /// Builds a placeholder record that holds only the database path and a size; the signature is
    /// checked here and again inside CreateFile, so the file is opened twice.
    /// </summary>
    private Fennetor.IO.FileInfo CreateEmptyFile(long offset, long size)
    {
        if (!TryAdvance(offset))
            return null;

        string path = PathToCaseDb;
        IDbFile dbFile = new EmptyDbFile(path, size);
        return CreateFile(offset, path, dbFile);
    }

    /// <summary>
    /// True only for a non-special offset whose first bytes in the case file match the signature.
    /// </summary>
    public bool TryAdvance(long offset)
    {
        if (IsSpecialOffset(offset))
            return false;

        return CaseFile.CheckSignature(this, offset);
    }

    #endregion

    #region Writing

    public void WriteStream(Tuple<ArtifactRecord, System.IO.Stream> objectUnprotectedDataByte, bool ReopenAfter = false)
    {
        WriteStreams(new Tuple<ArtifactRecord, System.IO.Stream>[] { objectUnprotectedDataByte }, ReopenAfter );
    }

    /// <summary>
    /// When ReopenAfter is set and some record is already stored, queued local copies are flushed
    /// first. ReopenAfter also makes TryAcquireWriter wait indefinitely for the mutex. Each
    /// unstored stream is then appended as signature plus bytes, its record gets the returned
    /// offset, and the record is written through the same writer.
    /// </summary>
    public void WriteStreams( IReadOnlyCollection<Tuple<ArtifactRecord, System.IO.Stream>> arrLocalObjectUnprotectedDataByte, bool ReopenAfter = false)
    {
        if (ReopenAfter && arrLocalObjectUnprotectedDataByte.Any(tpl => tpl.Item1.CaseDataId != NotStoredOffset))
        {
            FlushLocalCopies();
        }

        // For example, records with ids -2, 100 and -2 leave two entries; if none is left, no
        // writer is opened.
        arrLocalObjectUnprotectedDataByte = arrLocalObjectUnprotectedDataByte.Where(tpl => tpl.Item1.CaseDataId == NotStoredOffset).ToList();

        if (arrLocalObjectUnprotectedDataByte.Count == 0)
            return;

        LogWriter caseWriteStreamUsed;
        bool mutexAcquired;
        // On failure, meaning there is no mutex or the writer cannot be opened, the records keep
        // NotStoredOffset and can be offered again later.
        if (!TryAcquireWriter(out caseWriteStreamUsed, out mutexAcquired, ReopenAfter))
            return;

        try
        {
            foreach (var tpl in arrLocalObjectUnprotectedDataByte)
            {
                ArtifactRecord record = tpl.Item1;
                if (record.CaseDataId != NotStoredOffset)
                    continue;

                System.IO.Stream stream = tpl.Item2;
                // Each record runs in its own RunWithLogger call, so one failing stream is logged
                // and the loop continues. A null stream or an IOException makes CopyToCase return
                // -1, a special offset that later reads as no data.
                SafeInvoker.RunWithLogger(Logger, () =>
                {
                    record.CaseDataId = CaseFile.CopyToCase(caseWriteStreamUsed, stream);
                    caseWriteStreamUsed.Write(record);
                }, null, null);
            }
        }
        finally
        {
            // Disposes the writer and releases the mutex only if this call acquired it.
            TryToFreeMutex(caseWriteStreamUsed, mutexAcquired);
        }
    }

    /// <summary>
    /// Null or empty paths give a null stream, which CopyToCase turns into -1. Otherwise the file
    /// is opened read-only with read sharing through SafeInvoker, using a filter that accepts every
    /// exception.
    /// </summary>
    private System.IO.Stream OpenSourceStream(string path)
    {
        if (string.IsNullOrEmpty(path))
            return null;

        return SafeInvoker.GetFilteredWithLogger<Fennetor.IO.FileStream>(Logger,
            () => Fennetor.IO.FileStreamModel.Create(path, Fennetor.IO.FileMode.Open, Fennetor.IO.FileAccess.Read, Fennetor.IO.FileShare.Read),
            null, ex => true, null);
    }

    /// <summary>
    /// Each string is a source file path; its file is opened, stored with ReopenAfter set, and
    /// every opened stream is disposed afterward.
    /// </summary>
    public void WriteTexts(IReadOnlyCollection<Tuple<ArtifactRecord, string>> datasToStore, bool deleteSourceFiles)
    {
        IReadOnlyCollection<Tuple<ArtifactRecord, System.IO.Stream>> toStore = datasToStore.Select(o => Tuple.Create(o.Item1, OpenSourceStream(o.Item2))).ToList();
        try
        {
            WriteStreams(toStore, true);
        }
        finally
        {
            EnumerableExtensions.ForEach<Tuple<ArtifactRecord, System.IO.Stream>>(toStore, tuple => tuple.Item2?.Dispose());
            if (deleteSourceFiles)
            {
                // This runs in the finally block, so when requested the source files are deleted
                // whether or not the write went through.
                EnumerableExtensions.ForEach<string>(datasToStore.Select(o => o.Item2).Where(o => !string.IsNullOrEmpty(o)), DeleteFile);
            }
        }
    }

    /// <summary>
    /// Appends text to the case file and returns its entry offset, with length set to the UTF-16
    /// byte count; for example, "abc" gives length 6 and the payload starts 4 bytes after the
    /// returned offset.
    /// </summary>
    public long ReadSize(string text, out int length)
    {
        if (string.IsNullOrEmpty(text))
        {
            length = 0;
            return filePathAndTextByteOffset;
        }

        LogWriter caseWriteStreamUsed;
        bool mutexAcquired;
        // Waits indefinitely for the mutex; if no writer can be opened, the result is
        // NotStoredOffset with length 0.
        if (!TryAcquireWriter(out caseWriteStreamUsed, out mutexAcquired, true))
        {
            length = 0;
            return NotStoredOffset;
        }

        try
        {
            byte[] bytes = Encoding.GetBytes(text);
            using (var stream = new Fennetor.IO.MemoryStream(bytes))
            {
                length = bytes.Length;
                return CaseFile.CopyToCase(caseWriteStreamUsed, stream);
            }
        }
        finally
        {
            TryToFreeMutex(caseWriteStreamUsed, mutexAcquired);
        }
    }

    /// <summary>
    /// Reverses ReadSize: it builds a placeholder of the stored length at caseDataId and decodes it
    /// as UTF-16. A special offset, a bad signature or a read error all return an empty string, and
    /// only the read error is logged.
    /// </summary>
    public string ReadText(long caseDataId, int length)
    {
        string text;
        using (Fennetor.IO.FileInfo file = CreateEmptyFile(caseDataId, length))
        {
            if (file == null)
                return string.Empty;

            try
            {
                using (Fennetor.IO.Stream stream = file.OpenRead())
                using (var reader = new Fennetor.IO.StreamReader(stream, Encoding))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch
            {
                Logger.LogError("Cannot extract text for Id {0}", caseDataId);
                text = string.Empty;
            }
        }
        return text;
    }

    #endregion

    /// <summary>
    /// Copies the current case file into path, overwriting any existing copy. TryAcquireWriter is
    /// called with wait false, so it tries the mutex once without blocking.
    /// </summary>
    public void Delete(string path)
    {
        // Backup binary database
        LogWriter caseWriteStreamUsed;
        bool mutexAcquired;
        if (!TryAcquireWriter(out caseWriteStreamUsed, out mutexAcquired, false))
            return;

        try
        {
            Fennetor.IO.File.Copy(ToString(), Fennetor.IO.Path.Combine(path, DbFileName), true);
        }
        finally
        {
            TryToFreeMutex(caseWriteStreamUsed, mutexAcquired);
        }
    }

    /// <summary>
    /// A true result means caseWriteStreamUsed is open for appending. mutexAcquired tells whether
    /// it is a new LogWriter on the case file, which holds the mutex, or this thread's queued
    /// writer, used when the mutex was not obtained. With wait false the mutex is tried once
    /// (timeout 0); with wait true it blocks indefinitely (-1).
    /// </summary>
    private bool TryAcquireWriter(out LogWriter caseWriteStreamUsed, out bool mutexAcquired, bool wait = false)
    {
        caseWriteStreamUsed = null;

        if (MutexWriteCaseDb == null)
        {
            mutexAcquired = false;
            return false;
        }

        try
        {
            // TimeBench logs how long this acquisition took; its scope ends once the writer is
            // open, not after the writing.
            using (var tm = new TimeBench(Logger, "WAITS TO WRITE " + DbFileName, "WRITES (waited {0} sec)"))
            {
                // Aquire exclusive access (for main thread and all local copies)
                try
                {
                    mutexAcquired = MutexWriteCaseDb.WaitOne(wait ? -1 : 0);
                }
                catch (AbandonedMutexException)
                {
                    // An abandoned mutex still passes ownership to the waiting thread, so it is
                    // treated as acquired.
                    mutexAcquired = true;
                }

                if (mutexAcquired)
                {
                    try
                    {
                        caseWriteStreamUsed = new LogWriter(ToString());
                    }
                    catch (Exception innerEx)
                    {
                        Logger.LogError("Cannot open database {0} for writing", innerEx, ToString());
                        // Here caseWriteStreamUsed is still null, so this call only releases the
                        // mutex that was just obtained.
                        TryToFreeMutex(caseWriteStreamUsed, true);
                        caseWriteStreamUsed = null;
                        return false;
                    }
                }
                else
                {
                    // This thread's writer persists across calls, so its data stays queued in the
                    // Local folder until FlushLocalCopies appends it.
                    caseWriteStreamUsed = _thrCaseBinaryDb.Value;
                }

                try
                {
                    caseWriteStreamUsed.OpenForAppend();
                }
                catch (Exception openEx)
                {
                    Logger.LogError("Cannot open database {0} for writing", openEx, ToString());
                    // The writer is disposed and the mutex released only if this call acquired it;
                    // the out values are reset so callers release nothing again.
                    TryToFreeMutex(caseWriteStreamUsed, mutexAcquired);
                    caseWriteStreamUsed = null;
                    mutexAcquired = false;
                    return false;
                }
            }
        }
        catch (NullReferenceException)
        {
            // A NullReferenceException anywhere during acquisition yields false with no mutex
            // held.
            mutexAcquired = false;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Disposal and release sit in separate try blocks so that a failure to dispose the writer
    /// cannot stop the mutex from being released.
    /// </summary>
    private void TryToFreeMutex(LogWriter caseWriteStreamUsed, bool bMutexAcquired)
    {
        try
        {
            if (caseWriteStreamUsed != null)
                caseWriteStreamUsed.Dispose();
        }
        catch (Exception ex)
        {
            Logger.LogError("Cannot release {0} resources", ex, DbFileName);
        }

        try
        {
            // ReleaseMutex must run on the thread that acquired the mutex, which is why acquire
            // and release happen within the same public call.
            if (bMutexAcquired)
                MutexWriteCaseDb?.ReleaseMutex();
        }
        catch (ObjectDisposedException)
        {
            Logger.LogError("{0} write operation mutex was disposed", DbFileName);
        }
        catch (NullReferenceException)
        {
            Logger.LogError("{0} write operation mutex was killed", DbFileName);
        }
    }

    private void DeleteFile(string path)
    {
        // Delete failures are logged and swallowed, so one undeletable source file does not stop
        // the others.
        SafeInvoker.RunFilteredWithLogger(Logger, () => Fennetor.IO.File.Delete(path), ex => true, null, false);
    }

    /// <summary>
    /// Local copies are flushed while the mutex still exists; disposing the mutex first would make
    /// TryAcquireWriter return false and leave queued data unwritten.
    /// </summary>
    public void Dispose()
    {
        FlushLocalCopies();
        _thrCaseBinaryDb.Dispose();
        MutexWriteCaseDb?.Dispose();
        MutexWriteCaseDb = null;
    }

    /// <summary>
    /// Collects every thread's queued writer, waits for the mutex and appends each writer's
    /// contents to the case file; with no thread writers nothing is opened.
    /// </summary>
    private void FlushLocalCopies()
    {
        IList<QueuedLogWriter> locals = _thrCaseBinaryDb.Values;
        if (locals.Count == 0)
            return;

        LogWriter caseWriteStreamUsed;
        bool mutexAcquired;
        if (!TryAcquireWriter(out caseWriteStreamUsed, out mutexAcquired, true))
            return;

        try
        {
            foreach (var item in locals)
            {
                item.AppendTo(caseWriteStreamUsed);
            }
        }
        finally
        {
            TryToFreeMutex(caseWriteStreamUsed, mutexAcquired);
        }
    }

    /// <summary>
    /// The rest of the class uses ToString as the database path for LogWriter, File.Copy and
    /// Exists, so it must keep returning PathToCaseDb.
    /// </summary>
    public override string ToString()
    {
        return PathToCaseDb;
    }

    /// <summary>
    /// Each entry in the case file is the signature followed by raw payload bytes, with no stored
    /// length, so callers must keep the length themselves, as ReadSize and ReadText do.
    /// </summary>
    private static class CaseFile
    {
        /// <summary>
        /// BitConverter turns an int into 4 bytes in the machine's byte order, so every entry
        /// starts with these 4 bytes.
        /// </summary>
        private static readonly byte[] Signature = BitConverter.GetBytes(64206);

        public static System.IO.FileStream OpenStream(CaseDatabase db, long offset)
        {
            System.IO.FileStream stream;
            if (TryOpen(db, offset, out stream))
                return stream;

            return CloseStream<System.IO.FileStream>(stream, offset, null);
        }

        /// <summary>
        /// Returns the destination position before the signature, which is the entry's offset. For
        /// example, a destination at 1000 returns 1000, and the payload starts at 1004. A null
        /// source, a missing or non-writable destination, or an IOException returns -1.
        /// </summary>
        public static long CopyToCase(LogWriter writer, System.IO.Stream streamData)
        {
            if (streamData == null)
                return -1;

            System.IO.FileStream streamDest = writer.Stream;
            if (streamDest == null || !streamDest.CanWrite)
                return -1;

            long nObjectOffset = streamDest.Position;
            try
            {
                streamDest.Write(Signature, 0, Signature.Length);
                streamData.CopyTo(streamDest);
            }
            catch (Fennetor.IO.IOException)
            {
                return -1;
            }

            return nObjectOffset;
        }

        /// <summary>
        /// Opens the file, checks the signature and then always disposes the stream, returning only
        /// whether the signature matched.
        /// </summary>
        public static bool CheckSignature(CaseDatabase db, long offset)
        {
            System.IO.FileStream stream;
            bool isValid = TryOpen(db, offset, out stream);
            return CloseStream<bool>(stream, offset, isValid);
        }

        /// <summary>
        /// On success the stream is left open, positioned after the signature, for OpenStream to
        /// return. On an exception the stream is disposed and set to null, and the result is false.
        /// </summary>
        private static bool TryOpen(CaseDatabase db, long offset, out System.IO.FileStream stream)
        {
            bool result;
            stream = null;
            try
            {
                stream = new System.IO.FileStream(db.PathToCaseDb, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                // An offset near or past the end gives a short read, which fails the length test,
                // so no comparison is made against partial bytes.
                stream.Seek(offset, System.IO.SeekOrigin.Begin);
                byte[] buffer = new byte[Signature.Length];

                bool isValid = stream.Read(buffer, 0, buffer.Length) == buffer.Length
                               && Fennetor.IO.ByteArrayHelper.MemCmp(buffer, Signature, (long)buffer.Length) == 0;
                if (!isValid)
                {
                    AppServices.SecondaryStore.Trace("Cannot read case object ({0}), signature check failed: {1} instead of {2}",
                        offset, SafeInvoker.AsFormattable(buffer, null), SafeInvoker.AsFormattable(Signature, null));
                }

                result = isValid;
            }
            catch (Exception ex)
            {
                try
                {
                    result = CloseStream<bool>(stream, offset, false, ex);
                }
                finally
                {
                    stream = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Disposes the stream (a null stream is allowed in using), traces any given error and
        /// passes value through; a failure during disposal is traced and value is still returned.
        /// The generic type lets OpenStream return a null FileStream and CheckSignature return a
        /// bool.
        /// </summary>
        private static T CloseStream<T>(System.IO.FileStream stream, long offset, T value, Exception error = null)
        {
            T result;
            try
            {
                using (stream)
                {
                    if (error != null)
                    {
                        AppServices.SecondaryStore.Trace("Cannot read case object ({0}), exception occurred: {1}", offset, SafeInvoker.FormatError(error));
                    }
                    result = value;
                }
            }
            catch (Exception ex)
            {
                AppServices.SecondaryStore.Trace("Cannot dispose stream for case object ({0}), exception occurred: {1}", offset, SafeInvoker.FormatError(ex));
                result = value;
            }
            return result;
        }
    }

    /// <summary>
    /// Placeholder record that ReadText uses to address a stored payload: only the path and size
    /// are meaningful, ids are -1, dates take DateParser defaults and other fields keep their type
    /// defaults.
    /// </summary>
    private sealed class EmptyDbFile : IDbFile, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        private readonly string _path;
        private readonly long _size;
        private readonly int _id = -1;
        private readonly DateTime _fct = DateParser.DefaultValue();
        private readonly DateTime _mt = DateParser.DefaultValue();
        private readonly DateTime _at = DateParser.DefaultValue();
        private readonly string _textPreview;
        private readonly int _pageCount;
        private readonly bool _isSaved;
        private readonly int _status;
        private readonly SyncState _docStatus;
        private readonly string _mimeType;
        private readonly byte[] _data;
        private readonly int _mailId;
        private readonly int _conversationId;
        private readonly int _contactId;
        private readonly int _noteEntryId;
        private readonly int _smsEntryId;
        private readonly int _voiceMailEntryId;
        private readonly IKeyAbstraction _parent;
        private readonly IEnumerable<IDbFile> _duplicates;
        private readonly bool _hasDuplicates;
        private readonly IProfile _profile;
        private readonly string _ArtifactPathFullName;

        public EmptyDbFile(string path, long size)
        {
            _path = path;
            _size = size;
        }
        public IVolume Disk
        {
            get
            {
                return null;
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }
        }

        public KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return (KeyAbstractionType)0xFFFF;
            }
        }

        private string FilePath
        {
            get
            {
                return _path;
            }
        }

        public string GuiFriendlyFilePath
        {
            get
            {
                return FilePath;
            }
        }

        public Fennetor.IO.FileInfo FileInfo
        {
            get
            {
                return null;
            }
        }

        public FileHashInfo HashInfo
        {
            get
            {
                return null;
            }
        }

        public ArtifactCategory DbFileType
        {
            get
            {
                return ArtifactCategory.Option255;
            }
        }

        public int ParentId
        {
            get
            {
                return -1;
            }
        }

        public ArtifactFileMode ArtifactFileMode
        {
            get
            {
                return default(ArtifactFileMode);
            }
        }

        public long FileSizeInBytes
        {
            get
            {
                return _size;
            }
        }

        public string FileName
        {
            get
            {
                return Fennetor.IO.Path.GetFileName(FilePath);
            }
        }

        public long Offset
        {
            get
            {
                return -1L;
            }
        }

        public long Length
        {
            get
            {
                return -1L;
            }
        }

        public string FileType
        {
            get
            {
                return Fennetor.IO.Path.GetExtension(FilePath,true);
            }
        }

        public DateTime FileCreationTime
        {
            get
            {
                return _fct;
            }
        }

        public DateTime FileModificationTime
        {
            get
            {
                return _mt;
            }
        }

        public DateTime FileAccessTime
        {
            get
            {
                return _at;
            }
        }
        private String _RecognizedText;


        public string RecognizedText
        {
            get
            {
                return _RecognizedText;
            }
            set
            {
                _RecognizedText = value;
            }
        }
        public String TextPreview
        {
            get
            {
                return _textPreview;
            }
        }

        public int PageCount
        {
            get
            {
                return _pageCount;
            }
        }

        public bool IsSavedToDb
        {
            get
            {
                return _isSaved;
            }
        }

        public int Status
        {
            get
            {
                return _status;
            }
        }

        public SyncState DocumentStatus
        {
            get
            {
                return _docStatus;
            }
        }

        public IEnumerable<IArtifactMeta> GetStreams()
        {
            return Enumerable.Empty<IArtifactMeta>();
        }

        public string MimeType
        {
            get
            {
                return _mimeType;
            }
        }

        public byte[] Data
        {
            get
            {
                return _data;
            }
        }

        public int MailId
        {
            get
            {
                return _mailId;
            }
        }

        public int ConversationId
        {
            get
            {
                return _conversationId;
            }
        }

        public int ContactId
        {
            get
            {
                return _contactId;
            }
        }

        public int NoteEntryId
        {
            get
            {
                return _noteEntryId;
            }
        }

        public int SmsEntryId
        {
            get
            {
                return _smsEntryId;
            }
        }

        public int VoiceMailEntryId
        {
            get
            {
                return _voiceMailEntryId;
            }
        }

        public IKeyAbstraction Parent
        {
            get
            {
                return _parent;
            }
        }

        public IEnumerable<IDbFile> DuplicateFiles
        {
            get
            {
                return _duplicates;
            }
        }

        public bool HasDuplicateFiles
        {
            get
            {
                return _hasDuplicates;
            }
        }
        /// <summary>
        /// Starts unstored so that a write through WriteStreams would store it and set a real
        /// offset.
        /// </summary>
        private long _CaseDataId = CaseDatabase.NotStoredOffset;

        public long CaseDataId
        {
            get
            {
                return _CaseDataId;
            }
            set
            {
                _CaseDataId = value;
            }
        }

        private long _CaseDataLength;

        public long CaseDataLength
        {
            get
            {
                return _CaseDataLength;
            }
            set
            {
                _CaseDataLength = value;
            }
        }
        private int _DiskId = -1;
        private int _ProfileId = -1;

        private IVolumeInfo _ArtifactPath;

        public IProfile Profile
        {
            get
            {
                return _profile;
            }
        }

        public int ProfileId
        {
            get
            {
                return _ProfileId;
            }
            set
            {
                _ProfileId = value;
            }
        }

        public int DiskId
        {
            get
            {
                return _DiskId;
            }
            set
            {
                _DiskId = value;
            }
        }

        /// <summary>
        /// These explicit interface members forward to the public properties, so both views read
        /// and write the same backing fields.
        /// </summary>
        int IOrderedItem.GetProfileId() => ProfileId;
        void IOrderedItem.SetProfileId(int id) => ProfileId = id;
        int IOrderedItem.GetDiskId() => DiskId;
        void IOrderedItem.SetDiskId(int id) => DiskId = id;

        private ISourceCatalog _NotStoredArtifactPath;
        public ISourceCatalog NotStoredArtifactPath
        {
            set
            {
                _NotStoredArtifactPath = value;
            }
            get
            {
                return _NotStoredArtifactPath;
            }
        }

        public IVolumeInfo ArtifactPath
        {
            get
            {
                return _ArtifactPath;
            }
            set
            {
                _ArtifactPath = value;
            }
        }

        public string ArtifactPathFullName
        {
            get
            {
                return _ArtifactPathFullName;
            }
        }
        private DeletedStatus _IsDeleted;
        public DeletedStatus IsDeleted
        {
            get
            {
                return _IsDeleted;
            }
            set
            {
                _IsDeleted = value;
            }
        }
        private string _AllText;
        public string AllText
        {
            set
            {
                _AllText = value;
            }
            get
            {
                return _AllText;
            }
        }

        private int[] _BookmarkIds;
        public int[] BookmarkIds
        {
            set { _BookmarkIds = value; }
            get { return _BookmarkIds; }
        }

        public void Rebuild()
        {
        }
    }
}
