/*
 * Opens a database for each given path, keeps the query result of all MediaFileEntry rows for each
 * one, and serves every entry as a single flattened sequence. The constructor does all opening and
 * querying, EnumerateEntries walks the stored results, and Dispose closes each opened database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class FileCatalog : IDisposable
{
    private const string FILES_TABLE_NAME = "files";
    private readonly IEnumerable<SqliteDatabase2> _databases;
    private readonly IEnumerable<IEnumerable<MediaFileEntry>> _files;

    public FileCatalog(IEnumerable<string> paths)
    {
        // ToList makes each path open exactly once; without it, every enumeration would reopen the
        // files, and Dispose would close new instances instead of the ones queried. Paths whose
        // open returns null are dropped without any error.
        _databases = paths.Select(path => SqliteDatabase2.OpenPath(path, null)).Where(x => x != null).ToList();
        // Results stay in the same order as _databases, so entries follow the order of the input
        // paths.
        _files = _databases.Select(db => db.QueryAll<MediaFileEntry>()).ToList();
    }

    public IEnumerable<MediaFileEntry> EnumerateEntries()
    {
        // Entries from the first database come before those of the second, and so on.
        foreach (var entry in _files.SelectMany(x => x))
            yield return entry;
    }

    public void Dispose()
    {
        foreach (var database in _databases)
            database.Dispose();
    }

    [TableName(FILES_TABLE_NAME)]
    public class MediaFileEntry
    {
        private string _mediaFile;
        private long? _fileSize;
        private long? _dateAdded;
        private long? _dateModified;
        private string _altTitle;
        private string _realTitle;
        private string _album;
        private int? _mediaType;

        /// <summary>
        /// Each property name matches a column of the files table, while the private field behind
        /// it carries a different name.
        /// </summary>
        [BackingFieldColumn("_data")]
        public string _data
        {
            get => _mediaFile;
            set => _mediaFile = value;
        }

        [BackingFieldColumn("_size")]
        public long? _size
        {
            get => _fileSize;
            set => _fileSize = value;
        }

        [BackingFieldColumn("date_added")]
        public long? date_added
        {
            get => _dateAdded;
            set => _dateAdded = value;
        }

        [BackingFieldColumn("date_modified")]
        public long? date_modified
        {
            get => _dateModified;
            set => _dateModified = value;
        }

        [BackingFieldColumn("title")]
        public string title
        {
            get => _altTitle;
            set => _altTitle = value;
        }

        [BackingFieldColumn("_display_name")]
        public string _display_name
        {
            get => _realTitle;
            set => _realTitle = value;
        }

        [BackingFieldColumn("bucket_display_name")]
        public string bucket_display_name
        {
            get => _album;
            set => _album = value;
        }

        [BackingFieldColumn("media_type")]
        public int? media_type
        {
            get => _mediaType;
            set => _mediaType = value;
        }

        public ScanStage MediaType
        {
            // A null media_type maps to ScanStage.Pending. Any other value is cast as it is, so 3
            // becomes (ScanStage)3 even if ScanStage has no member with that value.
            get => media_type == null ? ScanStage.Pending : (ScanStage)media_type.Value;
        }
    }
}
