using System;
using System.Collections.Generic;
using System.IO;
using EvidenceCenter.Database;
using EvidenceCenter.Database.Sqlite;
using Fennetor.Core.Logging;
using Xunit;

public class Part004DbTests : IDisposable {
    // A case folder as the program's settings describe it: the folder of the database files.
    sealed class CaseFolder : IReadOnlySource {
        public CaseFolder(string folder, IBasicLogger logger) { Name = folder; Description = folder; Logger = logger; }
        public string Name { get; }
        public string Description { get; }
        public IBasicLogger Logger { get; }
        public bool IsReadOnly => false;
        public IEnumerable<IDatabaseSession> Sessions() { yield break; }
    }

    readonly string folder = Path.Combine(Path.GetTempPath(), "p004db-" + Guid.NewGuid().ToString("N"));
    readonly CaseFolder source;

    public Part004DbTests() {
        Directory.CreateDirectory(folder);
        source = new CaseFolder(folder, new BasicLogger(Path.Combine(folder, "db.log"), false));
    }

    public void Dispose() {
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    // The tables the group stamp and the id keeper live in, made on the file as the schema script would.
    void CreateTables() {
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(folder, "cross-case.db"))) {
            connection.Open();
            using (var command = connection.CreateCommand()) {
                command.CommandText = "CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);" +
                                      "CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER)";
                command.ExecuteNonQuery();
            }
        }
    }

    [Fact]
    public void EachWriteTransactionStampsItsGroupInOneStoredRecordThatReadsBackAfterReopening() {
        long stamp;
        using (var db = CrossCaseDatabaseInstance.Open2(source, true)) {
            Assert.NotNull(db);
            CreateTables();
            Assert.Equal(0L, db.Size());
            db.RunWithTransaction(tx => db.ExecuteScalar2("INSERT INTO fennetor_unique_key (TName, MaxId) VALUES ('First', 1)", tx));
            long first = db.Size();
            Assert.True(first > 0);

            db.RunWithTransaction(tx => db.ExecuteScalar2("INSERT INTO fennetor_unique_key (TName, MaxId) VALUES ('Other', 5)", tx));
            stamp = db.Size();
            Assert.True(stamp > first);
            Assert.Equal(1, db.ModelHelper.GetMaxId<GroupRecord>());
            Assert.Equal(1, db.ModelHelper.Count<GroupRecord>());
        }

        using (var db = CrossCaseDatabaseInstance.Open2(source, false)) {
            Assert.NotNull(db);
            Assert.Equal(stamp, db.Size());
            Assert.Equal(stamp, db.ModelHelper.FindById<GroupRecord>(1).Timestamp);
            Assert.Null(db.ModelHelper.FindById<GroupRecord>(2));
        }
    }

    [Fact]
    public void OpeningAMissingCaseWithoutCreateGivesNothing() {
        Assert.Null(CrossCaseDatabaseInstance.Open2(source, false));
        Assert.False(File.Exists(Path.Combine(folder, "cross-case.db")));
    }
}
