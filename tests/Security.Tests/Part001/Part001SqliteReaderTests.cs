using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;
using Xunit;

/// <summary>
/// The program's native SQLite reader (SQLiteDatabaseReader with its page, payload and entry
/// classes) over databases the tests make with System.Data.SQLite (1024-byte pages).
/// The schema's CREATE statements are parsed with keywords that are hidden strings (decoded to
/// nothing here), so the tests take each table from its schema record the way the reader's
/// ParseTables does (name, root page) and give it the declared columns.
/// </summary>
public class Part001SqliteReaderTests
{
    // The job: the schema records of page 1 name each table and its root page; the table's rows
    // are found on its pages and read back with their row ids, in file order or by a column.
    [Fact]
    public void SchemaRecordsAndTableRowsAreReadFromThePages()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "keep.db", false,
                "CREATE TABLE list_item (id INTEGER PRIMARY KEY, text TEXT)",
                "INSERT INTO list_item(text) VALUES ('two')",
                "INSERT INTO list_item(text) VALUES ('one')");
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            {
                var decoder = Open(stream, null, JournalType.None);
                Assert.Equal(1024, ((JournalRecord)decoder.Header).Sequence);

                var schema = SchemaRecords(decoder, stream).Single();
                Assert.Equal(new object[] { "table", "list_item", "list_item", (sbyte)2, "CREATE TABLE list_item (id INTEGER PRIMARY KEY, text TEXT)" },
                    schema.Value.Select(value => Text(decoder, value)).ToArray());

                using var table = TableOf(decoder, schema, ("id", typeof(long)), ("text", typeof(string)));
                decoder.ReadTableStructure(table, null);

                Assert.Equal(2L, table.RowCount);
                var rows = Enumerable.Range(0, 2).Select(index => ReadRow(decoder, table, index, stream, null)).ToList();
                // An INTEGER PRIMARY KEY column is stored as NULL: its value is the row id.
                Assert.All(rows, row => Assert.Equal(ExtendedValueKind.Unknown, row.Value[0].Type));
                Assert.Equal(new[] { "1:two", "2:one" }, rows.Select(row => row.RowId + ":" + Text(decoder, row.Value[1])).OrderBy(text => text).ToArray());

                // Ordered by the text column the entries come as one, two; by row id as two, one.
                int one = rows.FindIndex(row => Text(decoder, row.Value[1]).Equals("one"));
                Assert.Equal(new[] { one, 1 - one }, decoder.GetOrderedRecordIds(1, table, null, stream, null).ToArray());
                Assert.Equal(new[] { 1 - one, one }, decoder.GetRowIdsByRowId(table, null, stream, null).ToArray());
            }
        }
        finally
        {
            Release(root);
        }
    }

    // Page 1 starts with the 100-byte database header: its unallocated space is only the gap
    // between its cell pointers and its cells, all zeros in a new database, so there is none.
    [Fact]
    public void FirstPageHasNoUnallocatedSpaceBesideItsCells()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "keep.db", false, "CREATE TABLE t (a TEXT)");
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            {
                var decoder = Open(stream, null, JournalType.None);

                decoder.PageReader.ReadOverflowChain(stream, decoder.Header, 1L, PageReader.PageReadMode.Full, out var page);

                Assert.Single(((CellPage)page).GetCellOffsets());
                Assert.Null(page.UnallocatedSpace);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // A table too big for one page is walked from its interior (root) page down to every leaf.
    [Fact]
    public void TableOverSeveralPagesIsReadThroughItsInteriorPage()
    {
        string root = InitializeModels();
        try
        {
            var statements = new List<string> { "CREATE TABLE note (body TEXT)" };
            statements.AddRange(Enumerable.Range(1, 300).Select(index => "INSERT INTO note VALUES ('note number " + index + "')"));
            string path = MakeDatabase(root, "notes.db", false, statements.ToArray());
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            {
                var decoder = Open(stream, null, JournalType.None);
                using var table = TableOf(decoder, SchemaRecords(decoder, stream).Single(), ("body", typeof(string)));
                decoder.PageReader.ReadOverflowChain(stream, decoder.Header, table.RootPageNumber, PageReader.PageReadMode.Full, out var rootPage);
                Assert.IsType<PageTreeNode>(rootPage);

                decoder.ReadTableStructure(table, null);

                Assert.Equal(300L, table.RowCount);
                Assert.True(table.RelatedPages.Count > 2);
                var rowIds = Enumerable.Range(0, 300).Select(index => ReadRow(decoder, table, index, stream, null).RowId).OrderBy(id => id);
                Assert.Equal(Enumerable.Range(1, 300).Select(id => (long)id), rowIds);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // In an auto-vacuum database the pointer-map pages are page 2 and every 205th page after it
    // (1024 / 5 entries each); only those are skipped, so the rows of page 205 are read too.
    [Fact]
    public void AutoVacuumTableIsReadWholeBesideItsPointerMapPages()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "vacuum.db", false, "PRAGMA auto_vacuum=FULL", "CREATE TABLE note (body TEXT)",
                "WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < 1000) INSERT INTO note SELECT printf('%0200d', x) FROM n");
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            {
                var decoder = Open(stream, null, JournalType.None);
                Assert.True(stream.Length > 208 * 1024);
                using var table = TableOf(decoder, SchemaRecords(decoder, stream).Single(), ("body", typeof(string)));

                decoder.ReadTableStructure(table, null);

                Assert.Equal(1000L, table.RowCount);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // Deleted rows stay on the freelist's leaf pages and are counted as freelist rows of the table
    // whose column count they have; a page whose first cell is damaged is passed over, the pages
    // after it are still read.
    [Fact]
    public void FreelistRowsAreReadPastAPageWithADamagedFirstCell()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "deleted.db", false, "PRAGMA secure_delete=OFF", "CREATE TABLE note (body TEXT)",
                "WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < 300) INSERT INTO note SELECT 'note number ' || x FROM n",
                "DELETE FROM note");
            byte[] file = System.IO.File.ReadAllBytes(path);
            int Number(long at, int size) => (int)EndianConverter.ReadBigEndianBytes(file, at, (byte)size);
            long trunk = (Number(32, 4) - 1) * 1024L;
            int leafCount = Number(trunk + 4, 4);
            var leaves = Enumerable.Range(0, leafCount).Select(index => (Number(trunk + 8 + 4 * index, 4) - 1) * 1024L).ToList();
            Assert.True(leafCount > 2 && leaves.All(page => file[page] == 13));
            // The reader takes the trunk's last leaf first: the payload length of its first cell is made 0.
            long damaged = leaves.Last();
            file[damaged + Number(damaged + 5, 2)] = 0;
            System.IO.File.WriteAllBytes(path, file);
            int expected = leaves.Take(leafCount - 1).Sum(page => Number(page + 3, 2));
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            {
                var decoder = Open(stream, null, JournalType.None);
                Assert.True(decoder.LoadTables(null));
                using var table = TableOf(decoder, SchemaRecords(decoder, stream).Single(), ("body", typeof(string)));
                // The table as ParseTables would have added it to the reader's tables.
                var tables = (Dictionary<string, EntryFileCache>)typeof(SQLiteDatabaseReader)
                    .GetField("tables", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(decoder);
                tables[table.TableName] = table;

                decoder.LoadTableRows(null);

                Assert.Equal(expected, table.FreelistRowCount);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // A value longer than the page's local payload continues on overflow pages and is read whole.
    [Fact]
    public void LongValueIsReadAcrossItsOverflowPages()
    {
        string root = InitializeModels();
        try
        {
            string longText = string.Concat(Enumerable.Range(0, 300).Select(index => index.ToString("D4") + "-"));
            string path = MakeDatabase(root, "long.db", false,
                "CREATE TABLE letter (title TEXT, body TEXT)",
                "INSERT INTO letter VALUES ('long', '" + longText + "')");
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            {
                var decoder = Open(stream, null, JournalType.None);
                using var table = TableOf(decoder, SchemaRecords(decoder, stream).Single(), ("title", typeof(string)), ("body", typeof(string)));
                decoder.ReadTableStructure(table, null);

                var row = ReadRow(decoder, table, 0, stream, null);

                Assert.True(longText.Length > 1024);
                Assert.Equal("long", Text(decoder, row.Value[0]));
                Assert.Equal(longText, Text(decoder, row.Value[1]));
            }
        }
        finally
        {
            Release(root);
        }
    }

    // Rows still in the write-ahead log: the log's frames that hold a page of the table are read
    // too, and their rows counted as journal rows, read from the log.
    [Fact]
    public void RowsInTheWriteAheadLogAreFoundBesideTheDatabaseRows()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "chat.db", true,
                "CREATE TABLE message (text TEXT)",
                "INSERT INTO message VALUES ('checkpointed')");
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            using (var wal = Fennetor.IO.Model.FileInfoModel.Create(path + "-wal").OpenRead())
            {
                Assert.Equal(JournalType.Wal, SqliteConnectionHelper.GetFileJournalType(Fennetor.IO.Model.FileInfoModel.Create(path + "-wal")));
                var decoder = Open(stream, wal, JournalType.Wal);
                var frames = decoder.ReadJournalPages();
                Assert.NotEmpty(frames);
                using var table = TableOf(decoder, SchemaRecords(decoder, stream).Single(), ("text", typeof(string)));

                decoder.ReadTableStructure(table, frames);

                Assert.Equal(1L, table.RowCount - table.JournalRowCount);
                Assert.True(table.JournalRowCount >= 2);
                var texts = Enumerable.Range(0, (int)table.RowCount).Select(index => Text(decoder, ReadRow(decoder, table, index, stream, wal).Value[0])).ToList();
                Assert.Equal("checkpointed", texts[0]);
                Assert.Contains("only in the log", texts.Skip(1));
            }
        }
        finally
        {
            Release(root);
        }
    }

    // A hot rollback journal (left by a transaction that was under way; with synchronous off its
    // header is whole from the start): the header is padded to the sector size it records, and the
    // page records after it hold the pages' old content, whose rows are found as journal rows
    // beside the rows the database holds now.
    [Fact]
    public void RowsInAHotRollbackJournalAreReadAfterItsPaddedHeader()
    {
        string root = InitializeModels();
        try
        {
            string live = MakeDatabase(root, "live.db", false, "CREATE TABLE message (text TEXT)", "INSERT INTO message VALUES ('before')");
            string path = System.IO.Path.Combine(root, "chat.db");
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + live))
            {
                connection.Open();
                Execute(connection, "PRAGMA synchronous=OFF");
                Execute(connection, "BEGIN");
                Execute(connection, "UPDATE message SET text = 'after'");
                System.IO.File.Copy(live + "-journal", path + "-journal");
                Execute(connection, "COMMIT");
                System.IO.File.Copy(live, path);
            }
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(path).OpenRead())
            using (var journal = Fennetor.IO.Model.FileInfoModel.Create(path + "-journal").OpenRead())
            {
                Assert.Equal(JournalType.RollbackJournal, SqliteConnectionHelper.GetFileJournalType(Fennetor.IO.Model.FileInfoModel.Create(path + "-journal")));
                var decoder = Open(stream, journal, JournalType.RollbackJournal);
                var frames = decoder.ReadJournalPages();
                using var table = TableOf(decoder, SchemaRecords(decoder, stream).Single(), ("text", typeof(string)));

                decoder.ReadTableStructure(table, frames);

                Assert.Equal(1L, table.JournalRowCount);
                var texts = Enumerable.Range(0, (int)table.RowCount).Select(index => Text(decoder, ReadRow(decoder, table, index, stream, journal).Value[0])).ToList();
                Assert.Equal(new object[] { "after", "before" }, texts);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // A database cut short inside its first page has no schema to read: it opens with no tables.
    [Fact]
    public void DatabaseCutShortInItsFirstPageOpensWithNoTables()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "cut.db", false, "CREATE TABLE t (a TEXT)", "INSERT INTO t VALUES ('x')");
            System.IO.File.WriteAllBytes(path, System.IO.File.ReadAllBytes(path).Take(512).ToArray());

            using (var reader = new SqliteDataReader(Fennetor.IO.Model.FileInfoModel.Create(path), PriorityLevel.Normal, new ConsoleLogger()))
            {
                Assert.Empty(reader.Tables);
                Assert.False(reader.HasTable("t"));
            }
        }
        finally
        {
            Release(root);
        }
    }

    // Opening: a database file opens; a file that is no database is refused.
    [Fact]
    public void OnlyDatabaseFilesOpen()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "keep.db", false, "CREATE TABLE t (a TEXT)");
            string textPath = System.IO.Path.Combine(root, "notes.db");
            System.IO.File.WriteAllText(textPath, "not a database, only some text that is long enough for a header");

            using (var database = SqliteDatabase2.OpenPathWithContext(path, new ConsoleLogger()))
            {
                Assert.NotNull(database);
            }
            Assert.Null(SqliteDatabase2.OpenPathWithContext(textPath, new ConsoleLogger()));
            using (var stream = Fennetor.IO.Model.FileInfoModel.Create(textPath).OpenRead())
            {
                Assert.Null(Open(stream, null, JournalType.None));
            }
        }
        finally
        {
            Release(root);
        }
    }

    // Before its first row is read the reader has no fields and no rows to show, and says so.
    [Fact]
    public void ReaderWithNoRowReadYetCountsNoFields()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "keep.db", false, "CREATE TABLE t (a TEXT)", "INSERT INTO t VALUES ('x')");
            using (var reader = new SqliteDataReader(Fennetor.IO.Model.FileInfoModel.Create(path), PriorityLevel.Normal, new ConsoleLogger()))
            {
                Assert.Equal(0, reader.FieldCount);
                Assert.False(reader.HasRows);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // Selecting a table the database does not have logs the error and leaves no table to read.
    [Fact]
    public void SelectingAMissingTableLeavesNothingToRead()
    {
        string root = InitializeModels();
        try
        {
            string path = MakeDatabase(root, "keep.db", false, "CREATE TABLE t (a TEXT)", "INSERT INTO t VALUES ('x')");
            using (var reader = new SqliteDataReader(Fennetor.IO.Model.FileInfoModel.Create(path), PriorityLevel.Normal, new ConsoleLogger()))
            {
                reader.SelectTable("missing");

                Assert.Null(reader.CurrentTable());
                Assert.False(reader.Read());
            }
        }
        finally
        {
            Release(root);
        }
    }

    private static SQLiteDatabaseReader Open(Fennetor.IO.Stream database, Fennetor.IO.Stream journal, JournalType journalType)
    {
        return SQLiteDatabaseReader.Create(database, journal, PriorityLevel.Normal, journalType, new ConsoleLogger(), null, "test", null, null);
    }

    // The records of the schema table on page 1, read as the reader's LoadTables reads them.
    private static List<CellRecord> SchemaRecords(SQLiteDatabaseReader decoder, System.IO.Stream stream)
    {
        Assert.Equal(EvidenceCenter.NativeSQLiteParsing.SQLiteParsing.SQLiteErrorCode.Success,
            decoder.PageReader.ReadOverflowChain(stream, decoder.Header, 1L, PageReader.PageReadMode.Full, out var page));
        return decoder.RecordReader.ReadCells(stream, decoder.Header, (CellPage)page, null).ToList();
    }

    // The table of a schema record, as the reader's ParseTables makes it (root page from the record).
    private static EntryFileCache TableOf(SQLiteDatabaseReader decoder, CellRecord schema, params (string Name, System.Type Type)[] columns)
    {
        var table = new EntryFileCache(new ConsoleLogger(), (string)Text(decoder, schema.Value[1]), "test");
        foreach (var column in columns)
        {
            table.AddColumn(new ColumnInfo(column.Name) { Type = column.Type });
        }
        byte[] rootPage = schema.Value[3].Data;
        table.RootPageNumber = (int)EndianConverter.ReadBigEndianBytes(rootPage, 0L, (byte)rootPage.Length);
        table.RelatedPages.Add(table.RootPageNumber);
        return table;
    }

    // A row by its entry, as SqliteDataReader reads it: from the log for a journal entry, else from the database.
    private static CellRecord ReadRow(SQLiteDatabaseReader decoder, EntryFileCache table, long index, System.IO.Stream database, System.IO.Stream journal)
    {
        PageRecord entry = table.LoadEntry(index);
        JournalRecord header = entry.IsPinned ? decoder.JournalHeader : decoder.Header;
        System.IO.Stream stream = entry.IsPinned ? journal : database;
        stream.Seek(SqliteFileParser.GetPageStartOffset(entry.Offset, header) + entry.PageNumber, System.IO.SeekOrigin.Begin);
        Assert.Equal(EvidenceCenter.NativeSQLiteParsing.SQLiteParsing.SQLiteErrorCode.Success, decoder.RecordReader.TryReadCell(stream, header, null, out var record));
        return record;
    }

    private static object Text(SQLiteDatabaseReader decoder, ColumnValue value)
    {
        return ConfigValueReader.ReadRawValue(value, decoder.Encoding);
    }

    // A database of 1024-byte pages; in WAL mode one more row is written while a copy is taken, so
    // the copy's log still holds it.
    private static string MakeDatabase(string folder, string name, bool wal, params string[] statements)
    {
        string path = System.IO.Path.Combine(folder, name);
        string source = wal ? System.IO.Path.Combine(folder, "live-" + name) : path;
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + source))
        {
            connection.Open();
            Execute(connection, "PRAGMA page_size=1024");
            foreach (string statement in statements)
            {
                Execute(connection, statement);
            }
            if (wal)
            {
                Execute(connection, "PRAGMA journal_mode=WAL");
                Execute(connection, "PRAGMA wal_autocheckpoint=0");
                Execute(connection, "INSERT INTO message VALUES ('only in the log')");
                System.IO.File.Copy(source, path);
                System.IO.File.Copy(source + "-wal", path + "-wal");
            }
        }
        System.Data.SQLite.SQLiteConnection.ClearAllPools();
        return path;
    }

    private static void Execute(System.Data.SQLite.SQLiteConnection connection, string sql)
    {
        using (var command = new System.Data.SQLite.SQLiteCommand(sql, connection))
        {
            command.ExecuteNonQuery();
        }
    }

    private static string InitializeModels()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001r-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(configuration);
        return root;
    }

    private static void Release(string root)
    {
        System.Data.SQLite.SQLiteConnection.ClearAllPools();
        Fennetor.IO.Configuration.UninitializeAppLayer();
        System.IO.Directory.Delete(root, true);
    }
}
