/*
 * Opens read-only System.Data.SQLite connections on database files from the Fennetor file model
 * and finds their rollback-journal and WAL companion files by name suffix. OpenConnection and
 * OpenWithJulianDay build a FileInfo from a path and pass it to CreateConnection. CreateConnection
 * lists the sibling "-wal" and "-journal" files, copies any on virtual paths next to the
 * database's physical location, and picks the connection string from the journal type it found.
 * The public entry points run inside ExceptionHelper.SafeLoggedHandler with
 * AppServices.PrimaryStore. CopyToTemporaryFile copies a database and its journals to a temporary
 * path instead.
 */
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Model;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
public static class SqliteConnectionHelper {
    private const string ConnectionStringFormat = "Data Source={0};Read Only=True;Version=3;";
    private const string WalConnectionStringFormat = "Data Source={0};Read Only=True;Version=3;journal mode=WAL;";
    private const string WalSuffix = "-wal";
    public const string JournalSuffix = "-journal";
    private static string BuildWalConnectionString(string dataSource) => string.Format("Data Source={0};Read Only=True;Version=3;journal mode=WAL;", dataSource);
    private static string BuildConnectionString(string dataSource) => string.Format("Data Source={0};Read Only=True;Version=3;", dataSource);

    /// <summary>
    /// Any journal type other than None, including RollbackJournal, gets the WAL string. For
    /// example, "a.db" with None gives "Data Source=a.db;Read Only=True;Version=3;". A non-empty
    /// dateTimeFormat is appended between two copies of the same transformed text.
    /// </summary>
    private static string ComposeConnectionString(string dataSource, string dateTimeFormat, JournalType journalType = JournalType.None) {
        string connectionString = null;
        switch (journalType) {
        case JournalType.None:
            connectionString = BuildConnectionString(dataSource);
            break;
        default:
            connectionString = BuildWalConnectionString(dataSource);
            break;
        }
        if (!string.IsNullOrEmpty(dateTimeFormat))
            connectionString = connectionString + ProfileHelper.TransformText("", 12) + dateTimeFormat + ProfileHelper.TransformText("", 12);
        return connectionString;
    }
    /// <summary>
    /// The FileInfo is disposed in the finally block only after OpenFileConnection returns. The
    /// connection was built from the physical path string, so disposing the FileInfo afterwards
    /// does not touch it.
    /// </summary>
    public static SQLiteConnection OpenConnection(string path, string dateTimeFormat = "") {
        return ExceptionHelper.SafeLoggedHandler<SQLiteConnection>(AppServices.PrimaryStore, delegate() {
            FileInfo file = FileInfoModel.Create(path, 0uL, 0uL);
            SQLiteConnection result;
            try {
                result = OpenFileConnection(file, dateTimeFormat);
            } finally {
                if (file != null) {
                    ((IDisposable)file).Dispose();
                }
            }
            return result;
        }, null, null, null);
    }

    public static SQLiteConnection OpenFileConnection(FileInfo file, string dateTimeFormat = "") {
        // Unlike OpenConnection, this does not dispose the file, so the caller keeps ownership of
        // it. An empty action is passed as the handler's third argument.
        return ExceptionHelper.SafeLoggedHandler<SQLiteConnection>(AppServices.PrimaryStore, () => CreateConnection(file, dateTimeFormat), null, (Action)(() => {
        }), (Func<Exception, string>)null);
    }
    /// <summary>
    /// The default format is "JulianDay". A file that fails the SQLite header check yields null
    /// without opening a connection. The action passed to the handler logs an error that includes
    /// the path.
    /// </summary>
    public static SQLiteConnection OpenWithJulianDay(string path, string dateTimeFormat = "JulianDay") {
        return ExceptionHelper.SafeLoggedHandler<SQLiteConnection>(AppServices.PrimaryStore, (Func<SQLiteConnection>)(() => {
            using (FileInfo DbFile = FileInfoModel.Create(path, 0uL, 0uL)) {
                if (!SqliteHeaderCheck.IsSqliteFile(DbFile))
                    return (SQLiteConnection)null;
                return CreateConnection(DbFile, dateTimeFormat);
            }
        }), null, (Action)(() => {
            ((IBasicLogger)AppServices.PrimaryStore).LogError(ProfileHelper.TransformText("", 8), new object[] { path });
        }), (Func<Exception, string>)null);
    }
    /// <summary>
    /// A name without a journal suffix is returned as it is. Otherwise the text before the last
    /// "-journal" becomes the search pattern, so "msg.db-journal" searches for "msg.db". The first
    /// match is returned, or null if there is none.
    /// </summary>
    public static FileInfo FindExistingFile(FileInfo file) {
        if (file == null)
            return null;
        var journalType = GetFileJournalType(file);
        if (journalType == JournalType.None)
            return file;
        string name = file.Name;
        using (DirectoryInfo directory = file.Directory) {
            string searchPattern = NameMatcher.TextBeforeLast(name, "-journal", StringComparison.InvariantCulture);
            return ((IEnumerable<FileInfo>)directory.GetFiles(searchPattern)).FirstOrDefault();
        }
    }
    public static bool HasJournalFile(string fileName) => GetJournalType(fileName) != JournalType.None;
    /// <summary>
    /// The WAL suffix is tested first, and null or empty names count as None.
    /// </summary>
    private static JournalType GetJournalType(string fileName) {
        if (string.IsNullOrEmpty(fileName))
            return JournalType.None;
        if (fileName.EndsWith(WalSuffix))
            return JournalType.Wal;
        if (fileName.EndsWith("-journal"))
            return JournalType.RollbackJournal;
        return JournalType.None;
    }
    internal static JournalType GetFileJournalType(FileInfo file) {
        if (file == null)
            return JournalType.None;
        return GetJournalType(file.Name);
    }
    private static string GetJournalSuffix(JournalType journalType) {
        switch (journalType) {
        case JournalType.None:
            return "";
        case JournalType.Wal:
            return "-wal";
        case JournalType.RollbackJournal:
            return "-journal";
        default:
            // This value is returned for any JournalType outside the three named cases.
            return "-unknown-journal";
        }
    }
    /// <summary>
    /// This is a lazy iterator, so nothing is read until enumeration starts, and the directory is
    /// disposed when it ends. WAL matches are yielded before rollback-journal matches. A null file,
    /// a missing file or a null directory yields nothing.
    /// </summary>
    internal static IEnumerable<FileInfo> EnumerateRelatedFiles(FileInfo file) {
        if (file == null)
            yield break;
        if (!file.Exists)
            yield break;
        string availableJournalSearchPattern = file.Name + GetJournalSuffix(JournalType.Wal);
        string extraJournalSearchPattern = file.Name + GetJournalSuffix(JournalType.RollbackJournal);
        using (DirectoryInfo directory = file.Directory) {
            if (directory == null)
                yield break;
            IEnumerable<FileInfo> existingJournalFiles = CollectionHelper.Filter<FileInfo>(directory.GetFiles(availableJournalSearchPattern), x => NameMatcher.MatchesWildcard(availableJournalSearchPattern, x.Name));
            IEnumerable<FileInfo> possibleJournalFiles = from x in directory.GetFiles(extraJournalSearchPattern)
             where NameMatcher.MatchesWildcard(extraJournalSearchPattern, x.Name)
             select x;
            foreach (FileInfo item in existingJournalFiles.Concat<FileInfo>((IEnumerable<FileInfo>)possibleJournalFiles)) {
                yield return item;
            }
        }
    }
    /// <summary>
    /// The journal type ends up as the type of the last existing related file. Because WAL files
    /// come first, a database with both kinds ends with RollbackJournal, which still selects the
    /// WAL connection string.
    /// </summary>
    private static SQLiteConnection CreateConnection(FileInfo file, string dateTimeFormat) {
        if (file == null || !file.Exists)
            return null;
        string filename = file.PhysicalFileLocation;
        var wexJournalType = JournalType.None;
        foreach (FileInfo item in EnumerateRelatedFiles(file)) {
            using (item) {
                if (!item.Exists)
                    continue;
                wexJournalType = GetFileJournalType(item);
                // Only files on virtual paths are copied beside the physical database file. For
                // example, with physical file "/tmp/x.db", the WAL file is copied to
                // "/tmp/x.db-wal", where the SQLite engine can find it.
                if (!Fennetor.IO.Driver.Interface.Utils.IsPathVirtual(item.FullName))
                    continue;
                string text = filename + GetJournalSuffix(wexJournalType);
                File.Copy(item, text, true, null, null, null, null);
                ((IBasicLogger)AppServices.PrimaryStore).Trace("Got corresponding file {0}", new object[1] {
          text
        });
            }
        }
        // The connection is already open when it is returned, so the caller must dispose it.
        var outp = new SQLiteConnection(ComposeConnectionString(filename, dateTimeFormat, wexJournalType));
            outp.Open();
            return outp;
    }
    /// <summary>
    /// This returns the temporary copy's path, or null for a null or missing file. Each journal
    /// type is looked up in turn. When a journal is missing, FindJournalFile returns null and
    /// CopyJournalFile skips it.
    /// </summary>
    private static string CopyToTemporaryFile(FileInfo file) {
        if (file == null)
            return null;
        if (!file.Exists)
            return null;
        string text = Fennetor.IO.Model.FileInfoModel.CopyContentIntoTheTemporaryFile(file);
        var array = new JournalType[2] {
      JournalType.Wal,
      JournalType.RollbackJournal
    };
        for (int i = 0; i < array.Length; i++) {
            JournalType journalType = array[i];
            using (FileInfo item = FindJournalFile(file, journalType)) {
                CopyJournalFile(item, text, journalType);
            }
        }
        return text;
    }
    private static FileInfo FindJournalFile(FileInfo file, JournalType journalType) {
        if (file == null || !file.Exists)
            return null;
        using (DirectoryInfo directory = file.Directory) {
            if (directory == null)
                return null;
            // Both Wal and RollbackJournal get the same transformed suffix here, and only None
            // leaves the pattern as the bare file name.
            string suffix = journalType == JournalType.None ? string.Empty : ProfileHelper.TransformText("", 18);
            string pattern = file.Name + suffix;
            return directory.GetFiles(pattern).FirstOrDefault();
        }
    }
    private static void CopyJournalFile(FileInfo journalFile, string targetPath, JournalType journalType) {
        if (journalFile == null)
            return;
        if (!journalFile.Exists)
            return;
        // The destination is the temporary path plus the suffix for the requested type, for
        // example "temp.db-wal".
        string destFileName = targetPath + GetJournalSuffix(journalType);
        File.Copy(journalFile, destFileName, true, null, null, null, null);
    }
    public static bool TryExportBytes(IBasicLogger logger, FileInfo file, byte[] data, string destination, bool overwrite) {
        return false;
    }
    public static bool TryExportFile(IBasicLogger logger, FileInfo file, string source, string destination, bool overwrite) {
        return false;
    }
    public static bool TryExportBytesToFolder(IBasicLogger logger, FileInfo file, string folder, byte[] data, string name, string extension, bool overwrite) {
        return false;
    }
    public static bool TryExportFileToFolder(IBasicLogger logger, FileInfo file, string folder, string source, string name, string extension, bool overwrite) {
        return false;
    }
}
