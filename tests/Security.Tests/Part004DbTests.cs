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

    // A write transaction whose work fails keeps none of it.
    [Fact]
    public void AFailedWriteTransactionKeepsNoneOfItsWrites() {
        using (var db = CrossCaseDatabaseInstance.Open2(source, true)) {
            CreateTables();
            Assert.Throws<AggregateException>(() => db.RunWithTransaction(tx => {
                db.ExecuteScalar2("INSERT INTO fennetor_unique_key (TName, MaxId) VALUES ('First', 1)", tx);
                throw new InvalidOperationException("the rest of the work failed");
            }));
            Assert.Equal(0L, Convert.ToInt64(db.ExecuteScalar2("SELECT COUNT(*) FROM fennetor_unique_key")));
        }
    }

    [Fact]
    public void OpeningAMissingCaseWithoutCreateGivesNothing() {
        Assert.Null(CrossCaseDatabaseInstance.Open2(source, false));
        Assert.False(File.Exists(Path.Combine(folder, "cross-case.db")));
    }

    void Sql(string text, string file = "cross-case.db") {
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(folder, file))) {
            connection.Open();
            using (var command = connection.CreateCommand()) {
                command.CommandText = text;
                command.ExecuteNonQuery();
            }
        }
    }

    [Fact]
    public void SchemaCheckComparesTheCaseVersionWithTheLastScriptAndUpgradeRunsThePendingOnes() {
        // Scripts live under the settings' folder, in the engine's subfolder.
        var scripts = Path.Combine(folder, "cross-case");
        Directory.CreateDirectory(scripts);
        File.WriteAllText(Path.Combine(scripts, "Upgrade__9_5_3415_0__10_0_4595_0.sql"), "CREATE TABLE Alert (Id INTEGER PRIMARY KEY, Name TEXT); UPDATE DbVersion SET Major = 10, Minor = 0, Build = 4595;");
        File.WriteAllText(Path.Combine(scripts, "Upgrade__10_0_4595_0__10_0_5248_0.sql"), "ALTER TABLE Alert ADD COLUMN Score INTEGER; UPDATE DbVersion SET Major = 10, Minor = 0, Build = 5248;");

        using (var db = CrossCaseDatabaseInstance.Open2(source, true)) {
            CreateTables();
            Sql("CREATE TABLE DbVersion (Major INTEGER, Minor INTEGER, Build INTEGER); INSERT INTO DbVersion VALUES (9, 5, 3415)");
            var status = db.GetQueryBuilder();
            Assert.Equal(EvidenceCenter.Base.Db.DatabaseUpdateCodes.UpgradeNeeded, status.UpdateCode);
            Assert.True(status.RequiresUpdate);

            Assert.False(db.CreateQuery().RequiresUpdate);
            Assert.Equal(EvidenceCenter.Base.Db.DatabaseUpdateCodes.OK, db.GetQueryBuilder().UpdateCode);
            Assert.Equal(0L, Convert.ToInt64(db.ExecuteScalar2("SELECT COUNT(Score) FROM Alert")));

            Sql("UPDATE DbVersion SET Major = 11");
            Assert.Equal(EvidenceCenter.Base.Db.DatabaseUpdateCodes.CaseNewerThanApplication, db.GetQueryBuilder().UpdateCode);
        }
    }

    [Fact]
    public void AMissingUpgradeScriptLeavesTheCaseAtItsVersion() {
        using (var db = CrossCaseDatabaseInstance.Open2(source, true)) {
            CreateTables();
            Sql("CREATE TABLE DbVersion (Major INTEGER, Minor INTEGER, Build INTEGER); INSERT INTO DbVersion VALUES (10, 0, 4595)");
            var status = db.CreateQuery();
            Assert.Equal(EvidenceCenter.Base.Db.DatabaseUpdateCodes.NotPossibleToUpgrade, status.UpdateCode);
            Assert.Equal(4595L, Convert.ToInt64(db.ExecuteScalar2("SELECT Build FROM DbVersion")));
        }
    }

    // The server options as PostgresServer and the PostgreSQL instances read them.
    internal sealed class ServerOptions : IExtractionOptions {
        public ServerOptions(string dataDirectory, string logFile, string port, string scripts, IBasicLogger logger) {
            Name = dataDirectory; Password = logFile; OutputFolder = port; Description = scripts; Logger = logger;
        }
        public string Name { get; }
        public string Description { get; }
        public IBasicLogger Logger { get; }
        public IEnumerable<IDatabaseSession> Sessions() { yield break; }
        public string OutputFolder { get; }
        public string TempFolder => "127.0.0.1";
        public string FileNamePattern => "postgres";
        public string Password { get; }
        public string Culture => "UTF8";
        public bool IsRecursive => false;
        public IEnumerable<string> ExcludedPaths => new[] { "main" };
        public IExtractionOptions WithRecursion(bool recursive) => this;
    }

    internal static void PgCtl(string arguments) {
        var binary = Directory.GetDirectories("/usr/lib/postgresql")[0] + "/bin/pg_ctl";
        // initdb refuses to run as root, so the server runs as the postgres account then.
        bool root = Environment.UserName == "root";
        var start = new System.Diagnostics.ProcessStartInfo(root ? "runuser" : binary, root ? "-u postgres -- " + binary + " " + arguments : arguments) { UseShellExecute = false };
        using (var process = System.Diagnostics.Process.Start(start)) {
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }
    }

    [Fact]
    public void GroupStampIsStoredAndReadBackOnAPostgreSqlServer() {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
        listener.Stop();
        var data = Path.Combine(folder, "pgdata");
        var options = new ServerOptions(data, Path.Combine(folder, "pg.log"), port, folder, source.Logger);
        if (Environment.UserName == "root")
            using (var chown = System.Diagnostics.Process.Start("chown", "postgres " + folder)) chown.WaitForExit();

        PgCtl(PostgresServer.InitDbCommand(options));
        Assert.True(PostgresServer.HasConfigFile(data));
        PgCtl(PostgresServer.StartCommand(options));
        try {
            EvidenceCenter.Database.PostgreSql.PostgreSqlDatabaseInstance.EnsureDatabasesExist(options, source.Logger);
            long stamp;
            using (var db = new EvidenceCenter.Database.PostgreSql.PostgreSqlMainDatabaseInstance(options)) {
                db.ExecuteScalar2("CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp BIGINT)");
                db.ExecuteScalar2("CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER)");
                Assert.Equal(0L, db.Size());
                db.RunWithTransaction(tx => db.ExecuteScalar2("INSERT INTO fennetor_unique_key (TName, MaxId) VALUES ('First', 1)", tx));
                stamp = db.Size();
                Assert.True(stamp > 0);
            }
            using (var db = new EvidenceCenter.Database.PostgreSql.PostgreSqlMainDatabaseInstance(options)) {
                Assert.Equal(stamp, db.Size());
                Assert.Equal(DbGroup.Main, (DbGroup)Convert.ToInt32(db.ExecuteScalar2("SELECT DbGroup FROM TimeStamp WHERE Id = 1")));
            }
        } finally {
            PgCtl(PostgresServer.StopCommand(options) + " -m fast");
        }
    }

    // A remote client saved on a PostgreSQL server, whose model keeps the Guid in a uuid column, reads back its Guid.
    [Fact]
    public void ARemoteClientSavedOnAPostgreSqlServerReadsBackItsGuid() {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
        listener.Stop();
        var options = new ServerOptions(Path.Combine(folder, "pgdata"), Path.Combine(folder, "pg.log"), port, folder, source.Logger);
        if (Environment.UserName == "root")
            using (var chown = System.Diagnostics.Process.Start("chown", "postgres " + folder)) chown.WaitForExit();

        PgCtl(PostgresServer.InitDbCommand(options));
        PgCtl(PostgresServer.StartCommand(options));
        try {
            EvidenceCenter.Database.PostgreSql.PostgreSqlDatabaseInstance.EnsureDatabasesExist(options, source.Logger);
            using (var db = new EvidenceCenter.Database.PostgreSql.PostgreSqlMainDatabaseInstance(options)) {
                db.ExecuteScalar2("CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp BIGINT)");
                db.ExecuteScalar2("CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER)");
                db.ExecuteScalar2("CREATE TABLE RemoteConnectedClient (Id integer PRIMARY KEY, Path text, MachineName text, Domain text, Guid uuid, ClientIp text, " +
                    "ClientPort text, OsPlatform bigint, TempFolder text, LastAcquisitionTime timestamp, LastAcquisitionStatus bigint, Description text, InventoryNumber text, " +
                    "Location text, GroupLabel text, Color text, AgentVersion text, IsOnline boolean, LastConnectedTime timestamp, HardwareId text, IsTraceEnabled boolean)");
#pragma warning disable 618
                var client = new RemoteConnectedClient();
#pragma warning restore 618
                client.SetGuid(Guid.NewGuid());
                Assert.Equal(1, db.ModelHelper.InsertEnumerable(new IDbRecord[] { client }));
                Assert.Equal(client.Guid, db.ModelHelper.FindById<RemoteConnectedClient>(client.Id).Guid);
            }
        } finally {
            PgCtl(PostgresServer.StopCommand(options) + " -m fast");
        }
    }

    sealed class ReadOnlyFolder : IReadOnlySource {
        public ReadOnlyFolder(string folder, IBasicLogger logger) { Name = folder; Description = folder; Logger = logger; }
        public string Name { get; }
        public string Description { get; }
        public IBasicLogger Logger { get; }
        public bool IsReadOnly => true;
        public IEnumerable<IDatabaseSession> Sessions() { yield break; }
    }

    [Fact]
    public void AReadOnlyCaseReadsButRefusesWritesAndUpgrades() {
        using (var db = new FsDatabaseInstance("fsCache.db", source)) { }
        Sql("CREATE TABLE Entry (Id INTEGER PRIMARY KEY, Name TEXT); INSERT INTO Entry VALUES (1, 'kept')", "fsCache.db");

        using (var db = new FsDatabaseInstance("fsCache.db", new ReadOnlyFolder(folder, source.Logger))) {
            Assert.Equal("kept", db.ExecuteScalar2("SELECT Name FROM Entry WHERE Id = 1"));
            Assert.Throws<AggregateException>(() => db.RunWithTransaction(tx => db.ExecuteScalar2("DELETE FROM Entry", tx)));
            Assert.Throws<AggregateException>(() => db.CreateQuery());
        }
    }

    [Fact]
    public void AnEntityRecordIsStoredWithTheNextIdAndReadBackByIt() {
        using (var db = CrossCaseDatabaseInstance.Open2(source, true)) {
            CreateTables();
            Sql("CREATE TABLE DecryptionParameters (Id INTEGER PRIMARY KEY, UserName TEXT, Password TEXT, PasswordSalt BLOB, WipeKeyFileName TEXT, " +
                "EncryptedContainerType INTEGER, VeraCryptPim INTEGER, McAfeeMachineKey TEXT, BitlockerRecoveryKey TEXT)");
            var first = new DecryptionParametersRecord("secret") { UserName = "analyst", PasswordSalt = new byte[] { 1, 2, 3 }, VeraCryptPim = 485,
                EncryptedContainerType = Fennetor.Core.DataModel.Encryption.EncryptedContainerType.VeraCrypt };
            var second = new DecryptionParametersRecord("other") { PasswordSalt = new byte[0] };
            Assert.Equal(2, db.ModelHelper.InsertEnumerable(new IDbRecord[] { first, second }));
            Assert.Equal(1, first.Id);
            Assert.Equal(2, second.Id);

            var read = db.ModelHelper.FindById<DecryptionParametersRecord>(1);
            Assert.Equal("analyst", read.UserName);
            Assert.Equal("secret", read.Password);
            Assert.Equal(new byte[] { 1, 2, 3 }, read.PasswordSalt);
            Assert.Equal(485u, read.VeraCryptPim);
            Assert.Equal(Fennetor.Core.DataModel.Encryption.EncryptedContainerType.VeraCrypt, read.EncryptedContainerType);
            Assert.Equal("DecryptionParameters.Id", read.IdNameQualified);

            // No container type and an empty salt are stored as NULL.
            var other = db.ModelHelper.FindById<DecryptionParametersRecord>(2);
            Assert.Null(other.EncryptedContainerType);
            Assert.Null(other.PasswordSalt);
            Assert.Null(db.ModelHelper.FindById<DecryptionParametersRecord>(0));
        }
    }

    // A user group is looked up in the user groups table.
    [Fact]
    public void AUserGroupIsFoundInItsTable() {
        using (var db = CrossCaseDatabaseInstance.Open2(source, true)) {
            Sql("CREATE TABLE UserGroups (Id INTEGER PRIMARY KEY, Name TEXT); INSERT INTO UserGroups VALUES (1, 'examiners')");

            Assert.True(db.ModelHelper.ExistsById<UserGroupRecord>(1));
        }
    }

    // A user's password is stored salted: two users with the same password store different hashes.
    [Fact]
    public void UsersWithTheSamePasswordStoreDifferentHashes() {
        var first = new User("analyst", "Analyst", "secret");
        var second = new User("examiner", "Examiner", "secret");

        Assert.NotEqual(first.PasswordHash, second.PasswordHash);
    }
}
