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
}
