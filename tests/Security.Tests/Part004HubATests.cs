using System;
using System.IO;
using EvidenceCenter.Database;
using Fennetor.Core.Logging;
using Xunit;

public class Part004HubATests : IDisposable {
    readonly string folder = Path.Combine(Path.GetTempPath(), "p004hubA-" + Guid.NewGuid().ToString("N"));

    // The program's common IO models, registered the way the start does, rooted in the temp folder.
    public Part004HubATests() {
        Directory.CreateDirectory(folder);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = folder, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new Fennetor.IO.Model.Common.CommonDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(configuration);
    }

    public void Dispose() {
        AppServices.Services = null;
        Fennetor.IO.Configuration.UninitializeAppLayer();
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    // The case's seven SQLite databases open under their groups, and the AppServices filters the
    // records use reach the database of their group.
    [Fact]
    public void ACaseOnSqliteOpensItsSevenDatabasesUnderTheirGroupsForTheServiceFilters() {
        var provider = new DatabaseInstanceProvider(new BasicLogger(Path.Combine(folder, "db.log"), false), Path.Combine(folder, "case"));
        using (var manager = new DatabaseManager(DbEngine.Sqlite)) {
            Assert.False(manager.IsOpen);
            manager.Execute(provider, false);
            AppServices.Services = manager;

            Assert.True(manager.IsOpen);
            Assert.Equal(DbGroup.Main, AppServices.GetPrimaryFilter().DbGroup);
            Assert.Equal(DbGroup.Timeline, AppServices.GetTimelineFilter().DbGroup);
            Assert.Equal(DbGroup.Carved, AppServices.GetEvidenceFilter().DbGroup);
            Assert.Equal(DbGroup.Mail, AppServices.GetMediaFilter().DbGroup);
            Assert.Equal(DbGroup.Tasks, AppServices.GetHashFilter().DbGroup);
            Assert.Equal(DbGroup.Aggregate, AppServices.GetNetworkFilter().DbGroup);
            Assert.Equal(DbGroup.Social, AppServices.GetCacheFilter().DbGroup);
            Assert.Null(AppServices.GetSecondaryFilter());
            Assert.Equal(DbEngine.Sqlite, AppServices.Services.Engine);

            manager.Reset();
            Assert.False(manager.IsOpen);
            Assert.Null(manager.GetSession(DbGroup.Main));
        }
    }

    // The aggregate counts are read as the count column of the row the key selects, from the
    // count table of the case's aggregate database; a key with no row counts 0.
    [Fact]
    public void AGeneralCountIsReadFromItsCountTableOfTheAggregateDatabase() {
        // The count table as the schema script makes it, with two counts in it.
        Directory.CreateDirectory(Path.Combine(folder, "case"));
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(folder, "case", "aggregatedata.db"))) {
            connection.Open();
            using (var command = connection.CreateCommand()) {
                command.CommandText = "CREATE TABLE MS_GENERAL_COUNTS (Id INTEGER, PrimaryId INTEGER, SecondaryId INTEGER, GeneralCount INTEGER);" +
                                      "INSERT INTO MS_GENERAL_COUNTS VALUES (1, 3, 5, 42), (2, 3, 6, 7)";
                command.ExecuteNonQuery();
            }
        }
        var provider = new DatabaseInstanceProvider(new BasicLogger(Path.Combine(folder, "db.log"), false), Path.Combine(folder, "case"));
        using (var manager = new DatabaseManager(DbEngine.Sqlite)) {
            manager.Execute(provider, false);
            AppServices.Services = manager;

            Assert.Equal(42, GeneralCountRecord.CountByPair(3, 5));
            Assert.Equal(7, GeneralCountRecord.CountByPair(3, 6));
            Assert.Equal(0, GeneralCountRecord.CountByPair(4, 5));
        }
    }

    // More than ten ids are not written into the condition: they go into a temporary table in the
    // query's transaction, and the condition selects from it.
    [Fact]
    public void AManyIdConditionSelectsThroughATemporaryTableInTheQuerysTransaction() {
        Directory.CreateDirectory(Path.Combine(folder, "case"));
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(folder, "case", "aggregatedata.db"))) {
            connection.Open();
            using (var command = connection.CreateCommand()) {
                command.CommandText = "CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);" +
                                      "CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER);" +
                                      "CREATE TABLE Items (Id INTEGER);" +
                                      "WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < 20) INSERT INTO Items SELECT x FROM n";
                command.ExecuteNonQuery();
            }
        }
        var provider = new DatabaseInstanceProvider(new BasicLogger(Path.Combine(folder, "db.log"), false), Path.Combine(folder, "case"));
        using (var manager = new DatabaseManager(DbEngine.Sqlite)) {
            manager.Execute(provider, false);
            AppServices.Services = manager;
            var ids = new[] { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 22, 24 };
            string condition = null;
            long found = -1;
            DbQuery.Execute(new[] { ids.ToCondition() }, AppServices.GetNetworkFilter(), (where, open) => {
                condition = where;
                using (var command = open.CreateCommand()) {
                    command.CommandText = "SELECT count(*) FROM Items WHERE " + where;
                    found = (long)command.ExecuteScalar();
                }
            });
            Assert.Contains("FtsSearch", condition);
            Assert.DoesNotContain("24", condition);
            Assert.Equal(10L, found);
        }
    }

    // The map page is built from the OpenStreetMaps template and its scripts and flags in the
    // program's geolocations folder, into a page in the temp folder.
    [Fact]
    public void TheMapPageIsBuiltFromTheTemplateInTheGeolocationsFolder() {
        string templates = Path.Combine(AppPaths.GetExecutableFolder(), GeolocationMapExport.GeolocationsFolder);
        Directory.CreateDirectory(templates);
        try {
            File.WriteAllText(Path.Combine(templates, "OpenStreetMaps.html"), "<html>var tracks = [__pointsData__];</html>");
            foreach (var name in new[] { "ol.js", "ol-ext.min.js", "flag_A.png", "flag_B.png" })
                File.WriteAllText(Path.Combine(templates, name), name);

            string page = GeolocationMapExport.BuildMapPage();

            Assert.Equal("<html>var tracks = [];</html>", File.ReadAllText(page));
            Assert.True(File.Exists(Path.Combine(Fennetor.IO.Path.GetTempPath(), "ol.js")));
        } finally {
            Directory.Delete(templates, true);
        }
    }
}
