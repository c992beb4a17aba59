/*
 * Opens the SQLite files cases.db and mail.db from one folder, builds twenty repositories over
 * them, and presents their rows as one stream of EvidenceStore items or as single lookups.
 * WaitForDatabases polls until both files exist and open, then registers the profile with every
 * repository through RegisterItem. Enumeration, registration and lookup all expect the
 * repositories to exist, so they belong after a successful open. Dispose releases both connections
 * and nulls every repository, and OpenDb calls it on failure so a partial open leaves nothing
 * half-built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Data.SQLite;

using Fennetor.Core.DataModel.Profile;
using Fennetor.Core.Logging;

public class DatabaseConnector : IDisposable
{
    /// <summary>
    /// Source of the Id, Path, Hash and DataTypeInfoId that QueueProfile copies into a
    /// ProfileRecord.
    /// </summary>
    readonly IProfile profile;
    /// <summary>
    /// Folder holding both database files; it is also handed to every repository's constructor.
    /// </summary>
    string dbRoot;
    private IBasicLogger logger;
    private SQLiteConnection _casesConnection;
    private SQLiteConnection _mailConnection;
    private ConversationRepository _caseRecords;
    private ProfileRepository _urlStore;
    private ProfileRepository _cacheItemReader;
    private MailStore _summaryView;
    private ProfileRepository _voiceMailReader;
    private SmsEntryRepository _deviceTable;
    private ProfileRepository _messageTable;
    private ProfileRepository _notificationRepository;
    private ProfileRepository _installedApplicationReader;
    private ProfileRepository _formValueCache;
    private ProfileRepository _topSiteRepository;
    private ProfileRepository _typedUrlQuery;
    private ProfileRepository _webTable;
    private ProfileRepository _favoriteRepository;
    private ProfileRepository _downloadedFileStore;
    private ProfileRepository _photoTable;
    private ProfileRepository _searchTable;
    private NoteEntryStore _userTable;
    private ProfileRepository _callEntryStore;
    private ProfileRepository _calendarEventStore;

    public IProfile Profile
    {
        get { return profile; }
    }
    internal ConversationRepository CaseRecords
    {
        get { return _caseRecords; }
        private set { _caseRecords = value; }
    }
    internal MailStore SummaryView
    {
        get { return _summaryView; }
        private set { _summaryView = value; }
    }
    internal SmsEntryRepository DeviceTable
    {
        get { return _deviceTable; }
        private set { _deviceTable = value; }
    }
    internal NoteEntryStore UserTable
    {
        get { return _userTable; }
        private set { _userTable = value; }
    }
    /// <summary>
    /// Builds a new array on each call, in a fixed order that sets both the enumeration order and
    /// which repository FindEntry tries first; entries are null before OpenDb succeeds and after
    /// Dispose.
    /// </summary>
    private ProfileRepository[] Tables
    {
        get
        {
            return new ProfileRepository[]
            {
                CaseRecords, SummaryView, _urlStore, _cacheItemReader, _voiceMailReader,
                DeviceTable, _messageTable, _notificationRepository, _installedApplicationReader, _formValueCache,
                _topSiteRepository, _typedUrlQuery, _webTable, _favoriteRepository, _downloadedFileStore,
                _photoTable, _searchTable, UserTable, _callEntryStore, _calendarEventStore
            };
        }
    }

    /// <summary>
    /// RegisterItem appends each registered ProfileRecord; nothing in this class removes them.
    /// </summary>
    private IList<ProfileRecord> profiles = new List<ProfileRecord>();

    public DatabaseConnector(IProfile profile, string radnetDbFolderPath, IBasicLogger logger)
    {
        this.profile = profile;
        this.dbRoot = radnetDbFolderPath;
        this.logger = logger;
    }
    /// <summary>
    /// Iterator method, so the null check runs on the first MoveNext rather than at the call; if
    /// any repository is missing it yields nothing at all instead of a partial stream. It differs
    /// from EnumerateRecords only in calling EnumerateEntries instead of GetEntries on each
    /// repository.
    /// </summary>
    public IEnumerable<EvidenceStore> EnumerateEntries()
    {
        var tables = Tables;
        if (tables.Any(table => table == null))
        {
            yield break;
        }
        foreach (var table in tables)
        {
            foreach (var record in table.EnumerateEntries())
            {
                yield return record;
            }
        }
    }
    public IEnumerable<EvidenceStore> EnumerateRecords()
    {
        var tables = Tables;
        if (tables.Any(table => table == null))
        {
            yield break;
        }
        foreach (var table in tables)
        {
            foreach (var record in table.GetEntries())
            {
                yield return record;
            }
        }
    }
    /// <summary>
    /// Leaves null, empty and local paths unchanged; a path starting with two backslashes gets two
    /// more, so \\host\share\cases.db becomes \\\\host\share\cases.db in the connection string.
    /// </summary>
    static string WindowsLongPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }
        if (path.StartsWith(@"\\"))
        {
            return @"\\" + path;
        }
        return path;
    }
    private bool OpenDb()
    {
        bool result = false;
        // Either connection counts as already open; because the failure path calls Dispose, which
        // nulls both, the two fields are normally set or cleared together.
        if (_casesConnection != null || _mailConnection != null)
        {
            logger.Trace("DB connection is already connected");
            return true;
        }
        try
        {
            var casesDb = Path.Combine(dbRoot, "cases.db");
            var mailDb = Path.Combine(dbRoot, "mail.db");

            // A missing file is not an error here: it returns false so WaitForDatabases tries
            // again on its next poll.
            if (!File.Exists(casesDb))
            {
                logger.Trace("Cases DB is not yet available at {0}", casesDb);
                result = false;
            }
            else if (!File.Exists(mailDb))
            {
                logger.Trace("Mail DB is not yet available at {0}", mailDb);
                result = false;
            }
            else
            {
                // The connection string asks for WAL journal mode.
                _casesConnection = new SQLiteConnection(String.Format("Data Source={0};Version=3;journal mode=WAL;", WindowsLongPath(casesDb)));
                _casesConnection.Open();

                CaseRecords = new ConversationRepository(_casesConnection, dbRoot);
                _urlStore = new UrlStore(_casesConnection, dbRoot);
                _cacheItemReader = new CacheItemReader(_casesConnection, dbRoot);
                _voiceMailReader = new VoiceMailEntryReader(_casesConnection, dbRoot);
                DeviceTable = new SmsEntryRepository(_casesConnection, dbRoot);
                _messageTable = new MessageTable(_casesConnection, dbRoot);
                _notificationRepository = new NotificationArtifactRepository(_casesConnection, dbRoot);
                _installedApplicationReader = new InstalledApplicationReader(_casesConnection, dbRoot);
                _formValueCache = new FormValueCache(_casesConnection, dbRoot);
                _topSiteRepository = new TopSiteRepository(_casesConnection, dbRoot);
                _typedUrlQuery = new TypedUrlQuery(_casesConnection, dbRoot);
                _webTable = new WebTable(_casesConnection, dbRoot);
                _favoriteRepository = new FavoriteRepository(_casesConnection, dbRoot);
                _downloadedFileStore = new DownloadedFileStore(_casesConnection, dbRoot);
                _photoTable = new PhotoTable(_casesConnection, dbRoot);
                _searchTable = new SearchTable(_casesConnection, dbRoot);
                UserTable = new NoteEntryStore(_casesConnection, dbRoot);
                _callEntryStore = new CallEntryStore(_casesConnection, dbRoot);
                _calendarEventStore = new CalendarEventStore(_casesConnection, dbRoot);

                // The mail connection opens only after every cases-based repository exists, and
                // MailStore is created last because it takes this connector and both connections.
                _mailConnection = new SQLiteConnection(String.Format("Data Source={0};Version=3;journal mode=WAL;", WindowsLongPath(mailDb)));
                _mailConnection.Open();
                SummaryView = new MailStore(this, _casesConnection, _mailConnection, dbRoot);
                result = true;
            }
        }
        catch (Exception ex)
        {
            logger.LogError("Unexpected error happens during DB access at {0}", ex, dbRoot);
            // Clears whatever was built before the exception, so the next OpenDb call starts over
            // instead of seeing a half-open connector as connected.
            Dispose();
            result = false;
        }
        return result;
    }

    protected void RegisterItem(ProfileRecord item)
    {
        profiles.Add(item);
        var tables = Tables;
        // Hands the same record to every repository in Tables order; a null entry would throw, so
        // this needs a successful OpenDb first.
        for (int i = 0, len = tables.Length; ; i++)
        {
            if (i >= len) break;
            tables[i].SetCurrentProfile(item);
        }
    }

    protected bool QueueProfile()
    {
        // The cast throws InvalidCastException if the profile does not also implement
        // IKeyAbstraction.
        RegisterItem(new ProfileRecord(((IKeyAbstraction)Profile).Id, Profile.Path, Profile.Hash, Profile.DataTypeInfoId));
        return true;
    }

    /// <summary>
    /// Returns true once the profile is registered and false if stopEvent is set first. If the
    /// first OpenDb succeeds, registration still waits one WaitOne timeout: after a second the
    /// loop's OpenDb returns true at once and QueueProfile runs; if stop is signalled within that
    /// second, the check after the loop registers instead.
    /// </summary>
    public bool WaitForDatabases(ManualResetEvent stopEvent)
    {
        if (!OpenDb())
        {
            logger.Trace("DB is not yet ready. Waiting for it.");
        }
        // WaitOne returns true when stopEvent is set, ending the loop; otherwise it returns false
        // after 1000 ms and another attempt follows.
        while (!stopEvent.WaitOne(1000))
        {
            if (OpenDb())
            {
                if (QueueProfile())
                {
                    return true;
                }
            }
            else
            {
                logger.Trace("DB is not yet ready. Waiting for it.");
            }
        }

        // This is reached when stopEvent is set, and it registers the profile only if the databases are open.
        if (_casesConnection != null && _mailConnection != null && QueueProfile())
        {
            return true;
        }
        logger.Trace("Task is finished. No more data to pass to the consumer.");
        return false;
    }

    /// <summary>
    /// The nested finally blocks make sure the mail connection is disposed, then the cases
    /// connection, even if clearing the repositories throws. Nulling both fields at the end lets
    /// OpenDb reopen later, and the null checks let Dispose run more than once.
    /// </summary>
    public void Dispose()
    {
        var cases = _casesConnection;
        try
        {
            var mail = _mailConnection;
            try
            {
                CaseRecords = null;
                SummaryView = null;
                _urlStore = null;
                _cacheItemReader = null;
                _voiceMailReader = null;
                DeviceTable = null;
                _messageTable = null;
                _notificationRepository = null;
                _installedApplicationReader = null;
                _formValueCache = null;
                _topSiteRepository = null;
                _typedUrlQuery = null;
                _webTable = null;
                _favoriteRepository = null;
                _downloadedFileStore = null;
                _photoTable = null;
                _searchTable = null;
                UserTable = null;
                _callEntryStore = null;
                _calendarEventStore = null;
            }
            finally
            {
                if (mail != null)
                    mail.Dispose();
            }
        }
        finally
        {
            if (cases != null)
                cases.Dispose();
        }
        _casesConnection = null;
        _mailConnection = null;
    }
    /// <summary>
    /// Compares sqlName with each repository's table name ignoring case; the first match answers,
    /// even if its own FindEntry returns null, and null comes back when no name matches.
    /// Repositories must exist, since GetTableName is called on each in turn.
    /// </summary>
    public EvidenceStore FindEntry(int typeId, string sqlName, KeyAbstractionType type, string path)
    {
        foreach (var table in Tables)
        {
            if (table.GetTableName().Equals(sqlName, StringComparison.InvariantCultureIgnoreCase))
            {
                return table.FindEntry(typeId, type, path);
            }
        }
        return null;
    }
}
