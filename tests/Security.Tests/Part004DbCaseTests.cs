using System;
using System.IO;
using System.Linq;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.PaymentSystem;
using EvidenceCenter.DataModel.SystemFiles.Mac;
using Fennetor.Core.Logging;
using Xunit;

// A case's databases made from the schema scripts that ship beside the program, written through the
// program's store chain, closed, reopened and read back.
public class Part004DbCaseTests : IDisposable {
    readonly string folder = Path.Combine(Path.GetTempPath(), "p004dbcase-" + Guid.NewGuid().ToString("N"));
    readonly IBasicLogger logger;

    public Part004DbCaseTests() {
        Directory.CreateDirectory(folder);
        logger = new BasicLogger(Path.Combine(folder, "db.log"), false);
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

    static BitcoinAddressArtifact Address(string address, int profileId) {
        var item = new BitcoinAddressArtifact { Address = address, PublicKey = "pk-" + address };
        ((IOrderedItem)item).f5(profileId);
        return item;
    }

    // Saves a profile and its records into an opened case, then reopens the case and reads them back.
    void SaveAndReadBack(Func<DatabaseManager> open) {
        int profileId;
        using (var manager = open()) {
            AppServices.Services = manager;
            var profile = new WirelessConfigurationProfile { Path = "/evidence/wallet.dat", DisplayName = "wallet" };
            profile.Save();
            profileId = profile.Id;
            Assert.True(profileId > 0);

            var items = new[] { Address("1BoatSLRHtKNngkdXEeobR76b53LETtpyT", profileId), Address("3J98t1WpEZ73CNmQviecrnyiWrnqRhWNLy", profileId) };
            var session = AppServices.GetPrimaryFilter();
            using (var writer = new EvidenceWriter()) {
                session.RunWithTransaction(tr => session.ModelHelper.InsertEnumerableInTransaction(tr, items));
                writer.SaveBitcoinAddresses(items);
            }
            AppServices.Services = null;
        }

        using (var manager = open()) {
            AppServices.Services = manager;
            var session = AppServices.GetPrimaryFilter();
            var profile = session.ModelHelper.FindById<Profile>(profileId);
            Assert.IsType<WirelessConfigurationProfile>(profile);
            Assert.Equal("wallet", profile.DisplayName);
            Assert.Equal("/evidence/wallet.dat", profile.Path);
            var read = session.ModelHelper.EnumerateAll<BitcoinAddressArtifact>().OrderBy(item => item.Id).ToList();
            Assert.Equal(new[] { "1BoatSLRHtKNngkdXEeobR76b53LETtpyT", "3J98t1WpEZ73CNmQviecrnyiWrnqRhWNLy" }, read.Select(item => item.Address));
            Assert.All(read, item => Assert.Equal(profileId, ((IOrderedItem)item).tz()));
            Assert.Equal("pk-1BoatSLRHtKNngkdXEeobR76b53LETtpyT", read[0].PublicKey);
            AppServices.Services = null;
        }
    }

    [Fact]
    public void ACaseCreatedOnSqliteKeepsASavedProfileAndItsRecordsAfterReopening() {
        var caseFolder = Path.Combine(folder, "case");
        SaveAndReadBack(() => {
            var manager = new DatabaseManager(DbEngine.Sqlite);
            var status = manager.Execute(new DatabaseInstanceProvider(logger, caseFolder), true);
            Assert.False(status.RequiresUpdate);
            Assert.False(manager.Connect().RequiresUpdate);
            return manager;
        });
        Assert.True(File.Exists(Path.Combine(caseFolder, "cases.db")));
    }
}
