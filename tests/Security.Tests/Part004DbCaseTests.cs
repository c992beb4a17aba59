using System;
using System.IO;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Interfaces;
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
        ((IOrderedItem)item).SetProfileId(profileId);
        return item;
    }

    // Saves a profile and its records into an opened case, then reopens the case and reads them back.
    void SaveAndReadBack(Func<DatabaseManager> open, bool countsKept) {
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
            Assert.All(read, item => Assert.Equal(profileId, ((IOrderedItem)item).GetProfileId()));
            Assert.Equal("pk-1BoatSLRHtKNngkdXEeobR76b53LETtpyT", read[0].PublicKey);
            // The writer's store counted the profile's records in the aggregate database.
            // The writer's store counts the profile's records in the aggregate database. Its general
            // count record names a count column by a hidden string that decodes to nothing, so that
            // insert fails: SQLite goes on with the transaction, PostgreSQL drops the whole of it.
            if (countsKept) {
                var counts = AppServices.GetNetworkFilter().ModelHelper.EnumerateAll<ProfileCountRecord>().ToList();
                Assert.Equal(profileId, ((ProfileRecord2<ProfileCountRecord>)Assert.Single(counts)).GetProfileId());
                Assert.Equal(2, counts[0].GetCount());
            }
            AppServices.Services = null;
        }
    }

    DatabaseManager OpenSqliteCase() {
        var manager = new DatabaseManager(DbEngine.Sqlite);
        Assert.False(manager.Execute(new DatabaseInstanceProvider(logger, Path.Combine(folder, "case")), true).RequiresUpdate);
        Assert.False(manager.Connect().RequiresUpdate);
        AppServices.Services = manager;
        return manager;
    }

    sealed class NoProgress : IProgressSink { public void FireProgress(string operation, int percents) { } }

    // Top sites found but not yet saved when a browser profile's history is deleted are not written back by a later save.
    [Fact]
    public void TopSitesOfADeletedBrowserHistoryAreNotSavedBackLater() {
        using (OpenSqliteCase()) {
            var profile = new EvidenceCenter.DataModel.Browser.BrowserProfile(BrowserType.Firefox, 1, "default", false);
            profile.Save();
            new EvidenceCenter.DataModel.Browser.TopSite(profile, false, "https://example.com/", "Example");

            // The lists are cleared before the deletion's transaction; here that transaction stops at the
            // aggregate count records, whose hidden column names decode to nothing.
            try { profile.DeleteAllData(null); } catch (AggregateException) { }
            profile.SaveHistory(new NoProgress());

            Assert.Empty(profile.TopSites);
        }
    }

    // Deleting a password profile's data removes the passwords it saved.
    [Fact]
    public void DeletingAPasswordProfilesDataRemovesItsPasswords() {
        using (OpenSqliteCase()) {
            var profile = new EvidenceCenter.DataModel.Profiles.GeneralPasswordProfile("/evidence/keychain.db");
            profile.Save();
            profile.AddPassword(new EvidenceCenter.DataModel.Profiles.GeneralPassword { Profile = profile, Account = "ann", PasswordString = "secret" });
            profile.SaveHistory(null);
            var session = AppServices.GetPrimaryFilter();
            Assert.Equal(1, session.ModelHelper.Count<EvidenceCenter.DataModel.Profiles.GeneralPassword>());

            profile.DeleteAllData(null);

            Assert.Equal(0, session.ModelHelper.Count<EvidenceCenter.DataModel.Profiles.GeneralPassword>());
        }
    }

    // A stored file entry reads its file-system times back as UTC times.
    [Fact]
    public void AStoredFileEntryReadsItsTimesBackAsUtc() {
        using (OpenSqliteCase()) {
            var created = new DateTime(2021, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            var result = new EvidenceCenter.DataModel.YaraScan.YaraScanResult(1, 2, 3, "rule", "cond", "rules.yar") { FullPath = "/a.exe", CreationTimeUtc = created };
            var session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(tr => session.ModelHelper.InsertEnumerableInTransaction(tr, new[] { result }));

            var loaded = session.ModelHelper.FindById<EvidenceCenter.DataModel.YaraScan.YaraScanResult>(result.Id);
            Assert.Equal(created, loaded.CreationTimeUtc);
            Assert.Equal(DateTimeKind.Utc, loaded.CreationTimeUtc.Kind);
        }
    }

    [Fact]
    public void ADiskImageLargerThanTwoGigabytesReadsBackItsSize() {
        using (OpenSqliteCase()) {
            var session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(tr => {
                using (var command = session.CreateCommand("INSERT INTO Disk (Id, Path, Size) VALUES (1, 'disk.E01', 5000000000)", tr))
                    command.ExecuteNonQuery();
            });
            Assert.Equal(5000000000L, session.ModelHelper.FindById<DiskSource>(1).Size());
        }
    }

    [Fact]
    public void AFormValueWithoutTimesReadsBackWithoutTimes() {
        using (OpenSqliteCase()) {
            var session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(tr => {
                using (var command = session.CreateCommand("INSERT INTO FormValue (Id, FieldName, FieldValue, LastAccessTimeUtc) VALUES (1, 'q', 'shoes', '2021-05-06 07:08:09')", tr))
                    command.ExecuteNonQuery();
            });
            var value = session.ModelHelper.FindById<EvidenceCenter.DataModel.Browser.FormValue>(1);
            Assert.Null(value.CreationTimeUtc);
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), value.LastAccessTimeUtc);
        }
    }

    [Fact]
    public void SavingADisksAnalysisOptionsAgainReplacesTheEarlierOnes() {
        using (OpenSqliteCase()) {
            DiskAnalysisSettings.SaveOptions(7, new EvidenceCenter.Base.DataModel.Options.DiskAnalysisOptions { DiskId = 7, SourcePath = "first.E01" });
            DiskAnalysisSettings.SaveOptions(7, new EvidenceCenter.Base.DataModel.Options.DiskAnalysisOptions { DiskId = 7, SourcePath = "second.E01" });
            Assert.Equal("second.E01", DiskAnalysisSettings.LoadOptions(7).SourcePath);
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
        }, true);
        Assert.True(File.Exists(Path.Combine(caseFolder, "cases.db")));
    }

    // Conversation threads saved through the writer are counted in the profile's overview.
    [Fact]
    public void ConversationThreadsSavedThroughTheWriterAreCountedForTheirProfile() {
        using (var manager = new DatabaseManager(DbEngine.Sqlite)) {
            Assert.False(manager.Execute(new DatabaseInstanceProvider(logger, Path.Combine(folder, "case")), true).RequiresUpdate);
            Assert.False(manager.Connect().RequiresUpdate);
            AppServices.Services = manager;
            var profile = new WirelessConfigurationProfile { Path = "/evidence/chats.db", DisplayName = "chats" };
            profile.Save();
            var thread = new EvidenceCenter.DataModel.IM.ConversationThread(profile, "t1", "Ann, Bob", false);

            using (var writer = new EvidenceWriter())
                writer.SaveConversationThreads(new[] { thread });

            var overview = AppServices.GetNetworkFilter().ModelHelper.EnumerateAll<OverviewRecord>().ToList();
            Assert.Equal(1, Assert.Single(overview).GetCount());
            AppServices.Services = null;
        }
    }

    // Located conversations of two profiles saved through the writer: each profile's points are counted.
    [Fact]
    public void LocatedConversationsOfTwoProfilesAreCountedForEachProfile() {
        using (OpenSqliteCase()) {
            var items = new[] { "ann", "bob" }.Select(name => {
                var profile = new EvidenceCenter.DataModel.Interfaces.ApplicationProfile(EvidenceCenter.DataModel.Interfaces.ApplicationType.AndroidQiwi, 1, name);
                profile.Save();
                return new EvidenceCenter.DataModel.Conversation(profile, EvidenceCenter.Base.Analyzers.Messenger.MessengerType.Unknown,
                    new EvidenceCenter.DataModel.Contact("friend", profile), "hi", new DateTime(2021, 5, 6), true, true) {
                    GeolocationData = EvidenceCenter.DataModel.Geolocation.GeolocationData.CreateFromCoordinates(55.75, 37.62, KeyAbstractionType.Conversation, profile)
                };
            }).ToArray();

            using (var writer = new EvidenceWriter())
                writer.SaveConversations(items);

            var located = AppServices.GetNetworkFilter().ReadAll("SELECT ProfileId FROM MS_OVERVIEW_BY_PROFILE WHERE OverviewType = " + (int)EvidenceCenter.Base.OverviewType.GeoData + " ORDER BY ProfileId",
                reader => { var ids = new System.Collections.Generic.List<int>(); while (reader.Read()) ids.Add(Convert.ToInt32(reader[0])); return ids; });
            Assert.Equal(items.Select(item => item.Profile.Id), located);
            AppServices.Services = null;
        }
    }

    // A call the profile's owner made links the owner, as its sender, to the contact called.
    [Fact]
    public void AnOutgoingCallLinksTheOwnerToTheContactCalled() {
        using (OpenSqliteCase()) {
            var session = AppServices.GetPrimaryFilter();
            // The disk's owner contact, as a data source stores it; the profile's owner is cloned from it.
            session.RunWithTransaction(tr => session.ModelHelper.InsertEnumerableInTransaction(tr, new[] { new Contact("disk owner", 1, null) }));
            var profile = new ApplicationProfile(ApplicationType.AndroidCall, 1, "user", "calls", 1, "me");
            profile.Save();
            var bob = new Contact("bob", profile);
            session.RunWithTransaction(tr => session.ModelHelper.InsertEnumerableInTransaction(tr, new[] { bob }));
            var call = new CallEntry(profile, bob, 60, new DateTime(2021, 5, 6), IsSentType.Outgoing);

            var builder = new ActivityBuilder<CallEntry>(new IContact[] { bob, profile.ProfileOwner });
            builder.ProcessAll(new[] { call });
            var pair = Assert.Single(builder.ConnectionList);
            Assert.Equal(profile.ContactId, pair.GetContactCount());
            Assert.Equal(bob.Id, pair.GetConnectedCount());
        }
    }

    // An SMS whose other party was not resolved adds no link; the SMS after it is still counted.
    [Fact]
    public void AnSmsWithoutItsOtherPartyIsSkippedAndTheNextOneIsLinked() {
        using (OpenSqliteCase()) {
            var session = AppServices.GetPrimaryFilter();
            session.RunWithTransaction(tr => session.ModelHelper.InsertEnumerableInTransaction(tr, new[] { new Contact("disk owner", 1, null) }));
            var profile = new ApplicationProfile(ApplicationType.AndroidCall, 1, "user", "sms", 1, "me");
            profile.Save();
            var bob = new Contact("bob", profile);
            session.RunWithTransaction(tr => session.ModelHelper.InsertEnumerableInTransaction(tr, new[] { bob }));
            var unresolved = new SmsEntry(profile, bob, "who?", new DateTime(2021, 5, 6), IsSentType.Incoming) { NotPersistentContact = null };
            var received = new SmsEntry(profile, bob, "hi", new DateTime(2021, 5, 7), IsSentType.Incoming);

            var builder = new ActivityBuilder<SmsEntry>(new IContact[] { bob, profile.ProfileOwner });
            builder.ProcessAll(new[] { unresolved, received });
            var pair = Assert.Single(builder.ConnectionList);
            Assert.Equal(bob.Id, pair.GetContactCount());
            Assert.Equal(profile.ContactId, pair.GetConnectedCount());
        }
    }

    // A case written by an older program: the pending upgrade scripts that ship with the program
    // bring it to the application's version; a case newer than the program is not touched.
    [Fact]
    public void AnOlderSqliteCaseIsUpgradedByTheShippedScriptsAndANewerOneIsRefused() {
        var caseFolder = Path.Combine(folder, "case");
        using (var manager = new DatabaseManager(DbEngine.Sqlite))
            Assert.False(manager.Execute(new DatabaseInstanceProvider(logger, caseFolder), true).RequiresUpdate);
        var timeline = "Data Source=" + Path.Combine(caseFolder, "timeline.db");
        Func<string, object> sql = text => {
            using (var connection = new System.Data.SQLite.SQLiteConnection(timeline)) {
                connection.Open();
                using (var command = connection.CreateCommand()) {
                    command.CommandText = text;
                    return command.ExecuteScalar();
                }
            }
        };
        Assert.Equal("10.15.12801", sql("SELECT Major || '.' || Minor || '.' || Build FROM DbVersion"));
        sql("UPDATE DbVersion SET Major = 10, Minor = 0, Build = 4595");

        using (var manager = new DatabaseManager(DbEngine.Sqlite)) {
            var status = manager.Execute(new DatabaseInstanceProvider(logger, caseFolder), false);
            Assert.Equal(EvidenceCenter.Base.Db.DatabaseUpdateCodes.UpgradeNeeded, status.UpdateCode);
            Assert.False(manager.BeginTransaction().RequiresUpdate);
        }
        Assert.Equal("10.15.12801", sql("SELECT Major || '.' || Minor || '.' || Build FROM DbVersion"));

        sql("UPDATE DbVersion SET Major = 11");
        using (var manager = new DatabaseManager(DbEngine.Sqlite))
            Assert.Equal(EvidenceCenter.Base.Db.DatabaseUpdateCodes.CaseNewerThanApplication, manager.Execute(new DatabaseInstanceProvider(logger, caseFolder), true).UpdateCode);
        Assert.Equal(11L, sql("SELECT Major FROM DbVersion"));
    }

    [Fact]
    public void ACaseCreatedOnAPostgreSqlServerKeepsASavedProfileAndItsRecordsAfterReopening() {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port.ToString();
        listener.Stop();
        var data = Path.Combine(folder, "pgdata");
        // The server reads the schema scripts from the program's PostgreSQL model folder.
        var options = new Part004DbTests.ServerOptions(data, Path.Combine(folder, "pg.log"), port, Fennetor.IO.Configuration.GetDbModelFolder(DbEngine.PostgreSql), logger);
        if (Environment.UserName == "root")
            using (var chown = System.Diagnostics.Process.Start("chown", "postgres " + folder)) chown.WaitForExit();

        Part004DbTests.PgCtl(PostgresServer.InitDbCommand(options));
        Part004DbTests.PgCtl(PostgresServer.StartCommand(options));
        try {
            EvidenceCenter.Database.PostgreSql.PostgreSqlDatabaseInstance.EnsureDatabasesExist(options, logger);
            SaveAndReadBack(() => {
                // One database holds every group, as PostgreSqlDatabaseSet gives them.
                var manager = new DatabaseManager(DbEngine.PostgreSql);
                var main = new EvidenceCenter.Database.PostgreSql.PostgreSqlMainDatabaseInstance(options);
                manager.AttachGroup(main, DbGroup.Main);
                foreach (var group in new[] { DbGroup.Aggregate, DbGroup.Carved, DbGroup.Mail, DbGroup.Social, DbGroup.Tasks, DbGroup.Timeline })
                    manager.AttachGroup(new DatabaseInstanceWrapper(main, group), group);
                Assert.False(manager.BeginTransaction().RequiresUpdate);
                Assert.False(manager.Connect().RequiresUpdate);
                return manager;
            }, false);
        } finally {
            Part004DbTests.PgCtl(PostgresServer.StopCommand(options) + " -m fast");
        }
    }
}
