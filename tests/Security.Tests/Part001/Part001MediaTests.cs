using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;
using Xunit;

public class Part001MediaTests
{
    // Registers the program's IO models rooted in a new temp folder (folders listed through System.IO).
    private static string InitializeModels()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001m-" + System.Guid.NewGuid().ToString("N"));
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
        Fennetor.IO.Configuration.UninitializeAppLayer();
        System.IO.Directory.Delete(root, true);
    }

    // A PNG of the given size: its signature, then zeros.
    private static byte[] Png(int size)
    {
        byte[] data = new byte[size];
        new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }.CopyTo(data, 0);
        return data;
    }

    // Runs the search's scanner (PageScanner) over a folder with the given file sources; the profiles it reports.
    private static List<IProfile> Scan(string folder, params IProfileSearchStrategy[] sources)
    {
        return Scan(folder, sources, new IProfileSearchStrategy[0]);
    }

    private static List<IProfile> Scan(string folder, IProfileSearchStrategy[] sources, IProfileSearchStrategy[] folderSources)
    {
        var logger = new ConsoleLogger();
        var found = new List<ProfileEntry>();
        var scanner = new PageScanner(true, sources, folderSources, true, new List<string>(), new List<IProfile>(),
            new DiskSource(new CaseRecord(), null, Fennetor.IO.Handles.DeviceType.SingleFolder, folder, null), null, logger, false,
            new CancelController(new System.Threading.CancellationTokenSource()), new TaskStatusAccumulator(),
            (items, context, partition, folders, profiles) => found.AddRange(items), visited => { });
        int counter = 0;
        scanner.ScanPath(folder, ref counter);
        return found.Select(entry => entry.Profile).ToList();
    }

    // The picture search: the image scanner, run by the search's scanner over a folder, gathers the
    // pictures it finds into one profile.
    [Fact]
    public void PictureSearchGathersTheFolderPicturesIntoOneProfile()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "sub"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "a.png"), Png(2048));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "sub", "b.png"), Png(4096));
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "notes.txt"), new string('x', 2048));

            var profiles = Scan(folder, new ImageProfileScanner());

            var pictures = Assert.Single(profiles.OfType<ImageProfile>());
            Assert.Equal(2, pictures.TotalItemsCountInSession);
        }
        finally
        {
            Release(root);
        }
    }

    // Opens a new SQLite case in the folder (the schema scripts beside the program) as the program's databases.
    private static EvidenceCenter.Database.DatabaseManager OpenCase(string folder)
    {
        var manager = new EvidenceCenter.Database.DatabaseManager(EvidenceCenter.Database.DbEngine.Sqlite);
        manager.Execute(new DatabaseInstanceProvider(new ConsoleLogger(), System.IO.Path.Combine(folder, "case")), true);
        manager.Connect();
        AppServices.Services = manager;
        return manager;
    }

    // The contact store of an app profile's analysis (ContactSearchTask): contacts are kept by
    // identifier, whatever its case, found again by identifier, nick or main phone, and written to
    // the case with the profile when the store is closed.
    [Fact]
    public void ContactStoreKeepsFindsAndSavesTheProfileContacts()
    {
        string root = InitializeModels();
        try
        {
            using (OpenCase(root))
            {
                var profile = new ApplicationProfile(ApplicationType.Evernote, 1, "user", "Notes");
                profile.Save();
                var store = new ContactSearchTask(profile, new TaskStatusAccumulator(), new ConsoleLogger(), null, true);

                Contact ann = store.CreateContactFromOrigin(null, "ann@example.org", "annie", "Ann", "Lee", "5550100");
                // A contact named without a source record takes the profile as its origin.
                Contact bob = store.CreateContactByName("bob@example.org", "bobby");
                Assert.NotNull(bob.NotStoredArtifactPath);
                Assert.Null(ann.NotStoredArtifactPath);

                Assert.Same(ann, store.FindContact("ANN@example.org"));
                Assert.True(store.TryGetContact("Annie", out Contact byNick));
                Assert.Same(ann, byNick);
                Assert.True(store.TryGetContact("5550100", out Contact byPhone));
                Assert.Same(ann, byPhone);
                Assert.False(store.TryGetContact("carol", out _));

                store.Dispose();
                var saved = AppServices.GetPrimaryFilter().ModelHelper.EnumerateAll<Contact>().Select(contact => contact.Uin).OrderBy(uin => uin);
                Assert.Equal(new[] { "ann@example.org", "bob@example.org" }, saved);
                AppServices.Services = null;
            }
        }
        finally
        {
            AppServices.Services = null;
            Release(root);
        }
    }

    // A contact met again keeps the names it has, takes those it lacks, and gains a second phone;
    // one without an identifier is the "not available" placeholder.
    [Fact]
    public void ContactMetAgainOnlyFillsWhatItLacks()
    {
        string root = InitializeModels();
        try
        {
            using (OpenCase(root))
            {
                var store = new ContactSearchTask(new ApplicationProfile(ApplicationType.Evernote, 1, "user", "Notes"), new TaskStatusAccumulator(), new ConsoleLogger(), null, false);
                store.CreateContactFromOrigin(null, "42", "", "Ann", "", "5550100");

                Contact again = store.CreateContactFromOrigin(null, "42", "annie", "Anna", "Lee", "5550199");

                Assert.Equal("Ann", again.FirstName);
                Assert.Equal("Lee", again.LastName);
                Assert.Equal("annie", again.Nick);
                Assert.Equal("5550100", again.Phone1);
                Assert.Equal("5550199", again.Phone2);
                Assert.Equal("0", store.CreateContactFromOrigin(null, "").Uin);
            }
        }
        finally
        {
            AppServices.Services = null;
            Release(root);
        }
    }

    // The picture scanner takes a file only when it is big enough and its content matches its
    // extension: a small picture and a text file named as a picture are left out.
    [Fact]
    public void PicturesAreTakenOnlyWhenBigEnoughAndOfTheirFormat()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "icon.png"), Png(512));
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "fake.png"), new string('x', 2048));
            Assert.Empty(Scan(folder, new ImageProfileScanner()));

            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "photo.png"), Png(2048));
            Assert.Equal(1, Assert.Single(Scan(folder, new ImageProfileScanner()).OfType<ImageProfile>()).TotalItemsCountInSession);
        }
        finally
        {
            Release(root);
        }
    }

    // A compound (OLE) file named as a picture is a container: the scanner takes the pictures its
    // streams hold, each stored in the case, and not the file itself.
    [Fact]
    public void PicturesAreTakenFromTheStreamsOfAContainerFile()
    {
        string root = InitializeModels();
        var repository = new CaseDatabase(root);
        repository.Initialize(new ConsoleLogger());
        AppServices.Repository = repository;
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(folder);
            using (var container = OpenMcdf.RootStorage.Create(System.IO.Path.Combine(folder, "album.jpg")))
            {
                using (var stream = container.CreateStream("photo"))
                {
                    byte[] png = Png(2048);
                    stream.Write(png, 0, png.Length);
                }
                using (var stream = container.CreateStorage("notes").CreateStream("text"))
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes("not a picture");
                    stream.Write(text, 0, text.Length);
                }
            }

            var pictures = Assert.Single(Scan(folder, new ImageProfileScanner()).OfType<ImageProfile>());
            Assert.Equal(1, pictures.TotalItemsCountInSession);
        }
        finally
        {
            AppServices.Repository = null;
            repository.Dispose();
            Release(root);
        }
    }

    // The mail searches: MSG files make one mail profile of the MSG client; a folder holding The Bat!
    // message tables is a mail profile shown under the folder's name.
    [Fact]
    public void MailSearchFindsMsgFilesAndTheBatFolders()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            string account = System.IO.Path.Combine(folder, "Mail", "ann");
            System.IO.Directory.CreateDirectory(account);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "letter.msg"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "letter.txt"), new byte[] { 1 });
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(account, "messages.tbl"), new byte[] { 1 });

            var mail = Scan(folder, new IProfileSearchStrategy[] { new MsgAnalyzer() }, new IProfileSearchStrategy[] { new TheBatProfileFinder() }).OfType<MailProfile>().ToList();

            Assert.Contains(mail, profile => profile.MailClientType == MailClientType.Msg);
            MailProfile bat = Assert.Single(mail, profile => profile.MailClientType == MailClientType.TheBat);
            Assert.Equal(account, bat.Path.TrimEnd('/', '\\'));
            Assert.Equal("ann", bat.DisplayName);
        }
        finally
        {
            Release(root);
        }
    }

    // The Thunderbird mail search reads profiles.ini as sections of keys and values.
    [Fact]
    public void ProfilesIniReadsAsSectionsOfKeysAndValues()
    {
        string root = InitializeModels();
        try
        {
            string path = System.IO.Path.Combine(root, "profiles.ini");
            System.IO.File.WriteAllText(path, "[General]\r\nStartWithLastProfile=1\r\n\r\n[Profile0]\r\nName=default\r\nIsRelative=1\r\nPath=Profiles/x1.default\r\n");

            using (Fennetor.IO.FileInfo file = Fennetor.IO.Model.FileInfoModel.Create(path))
            {
                var ini = new IniFile(file);
                Assert.Equal("1", ini["General"]["StartWithLastProfile"]);
                Assert.Equal("default", ini["Profile0"]["Name"]);
                Assert.Equal("Profiles/x1.default", ini["Profile0"]["Path"]);
            }
        }
        finally
        {
            Release(root);
        }
    }

    // The Pidgin chat-log search: a folder two levels below ".purple/logs" that holds log files is a
    // messenger profile; the same folder elsewhere is not.
    [Fact]
    public void ChatLogSearchFindsFoldersUnderPurpleLogs()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            string buddy = System.IO.Path.Combine(folder, ".purple", "logs", "jabber", "ann");
            string stray = System.IO.Path.Combine(folder, "backup", "logs2", "jabber", "bob");
            System.IO.Directory.CreateDirectory(buddy);
            System.IO.Directory.CreateDirectory(stray);
            System.IO.File.WriteAllText(System.IO.Path.Combine(buddy, "2024-01-01.html"), "<p>hi</p>");
            System.IO.File.WriteAllText(System.IO.Path.Combine(stray, "2024-01-01.html"), "<p>hi</p>");

            var found = Scan(folder, new IProfileSearchStrategy[0], new IProfileSearchStrategy[] { new PurpleChatLogAnalyzer() });

            var profile = Assert.Single(found.OfType<ImProfile>());
            Assert.Equal(buddy, ((Fennetor.Core.DataModel.Profile.IProfile)profile).Path.TrimEnd('/', '\\'));
        }
        finally
        {
            Release(root);
        }
    }

    // Writes a SQLite database with the given tables, each as "name(column, ...)".
    private static void CreateDatabase(string path, params string[] tables)
    {
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + path))
        {
            connection.Open();
            foreach (string table in tables)
            {
                using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE " + table, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        System.Data.SQLite.SQLiteConnection.ClearAllPools();
    }

    // The instant-messenger data search: an im_data.dat that holds the messages table is a messenger
    // profile; one without it is not.
    [Fact]
    public void ImDataFileWithItsMessagesTableIsAMessengerProfile()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            CreateDatabase(System.IO.Path.Combine(folder, "agent", "im_data.dat"), "IMMessages(text)");
            CreateDatabase(System.IO.Path.Combine(folder, "other", "im_data.dat"), "contacts(name)");

            var profile = Assert.Single(Scan(folder, new ImDataProfileFinder()).OfType<ImProfile>());
            Assert.EndsWith(System.IO.Path.Combine("agent", "im_data.dat"), ((Fennetor.Core.DataModel.Profile.IProfile)profile).Path);
        }
        finally
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Release(root);
        }
    }

    // The Skype database check: a database with the messages, contacts, pending edits and
    // conversations tables is Skype's; one with the messages table alone is not.
    [Fact]
    public void SkypeDatabaseIsKnownByItsTables()
    {
        string root = InitializeModels();
        try
        {
            string full = System.IO.Path.Combine(root, "full", "skype.db");
            string partial = System.IO.Path.Combine(root, "partial", "skype.db");
            CreateDatabase(full, "messages(text)", "contacts(name)", "pending_edit_messages(text)", "conversations(id)");
            CreateDatabase(partial, "messages(text)");

            Assert.True(SkypeAnalyzer.TryAnalyzeFile(Fennetor.IO.Model.FileInfoModel.Create(full), new ConsoleLogger()));
            Assert.False(SkypeAnalyzer.TryAnalyzeFile(Fennetor.IO.Model.FileInfoModel.Create(partial), new ConsoleLogger()));
        }
        finally
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Release(root);
        }
    }

    // Numbered messages databases: one whose app folder holds a threads folder is the dating
    // messenger's, one without it is the Threads app's.
    [Fact]
    public void MessagesDatabaseBesideAThreadsFolderIsTheDatingMessengers()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "dating", "threads"));
            CreateDatabase(System.IO.Path.Combine(folder, "dating", "databases", "123456789.db"), "messages(text)", "threads(id)");
            CreateDatabase(System.IO.Path.Combine(folder, "threads-app", "databases", "987654321.db"), "messages(text)", "threads(id)");

            var found = Scan(folder, new FileMatchAnalyzer(), new MessagesDatabaseAnalyzer()).OfType<ApplicationProfile>().ToList();

            Assert.EndsWith("123456789.db", Assert.Single(found, profile => profile.ApplicationType == ApplicationType.DatingMessenger).Path);
            Assert.EndsWith("987654321.db", Assert.Single(found, profile => profile.ApplicationType == ApplicationType.Threads).Path);
        }
        finally
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Release(root);
        }
    }

    // The numbered messenger database search: a folder holding a numerically named database with the
    // message table is a messenger database profile; one whose message table lacks those columns is not.
    [Fact]
    public void FolderWithANumberedMessageDatabaseIsAMessengerDatabase()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            CreateDatabase(System.IO.Path.Combine(folder, "chat", "10001.db"), "message(time, content, sender_id, session_id)");
            CreateDatabase(System.IO.Path.Combine(folder, "other", "10002.db"), "message(text)");

            var found = Scan(folder, new IProfileSearchStrategy[0], new IProfileSearchStrategy[] { new NumericDatabaseSource() });

            var profile = Assert.Single(found.OfType<ApplicationProfile>());
            Assert.Equal(ApplicationType.MessengerDatabase, profile.ApplicationType);
            Assert.Equal(System.IO.Path.Combine(folder, "chat"), profile.Path.TrimEnd('/', '\\'));
        }
        finally
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Release(root);
        }
    }

    // The shared file list search: a com.apple.*.sfl property list that holds the MaxAmount setting
    // is a recent-documents profile; the same list under another extension is not.
    [Fact]
    public void SharedFileListIsARecentDocumentsProfile()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(folder);
            string list = "<?xml version=\"1.0\"?><plist version=\"1.0\"><dict><key>com.apple.LSSharedFileList.MaxAmount</key>"
                + "<array><string>com.apple.LSSharedFileList.MaxAmount</string></array></dict></plist>";
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "com.apple.LSSharedFileList.RecentDocuments.sfl"), list);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "com.apple.LSSharedFileList.RecentDocuments.plist"), list);

            var profile = Assert.Single(Scan(folder, new SharedFileListProfileAnalyzer()).OfType<EvidenceCenter.DataModel.Registry.RegistryProfile>());
            Assert.Equal(ProfileKind3.RecentDocuments, profile.RegistryType);
            Assert.EndsWith(".sfl", profile.Path);
        }
        finally
        {
            Release(root);
        }
    }

    // The document search: files with a document extension whose type the file-type detector
    // tells are gathered into one document profile; other files are not.
    [Fact]
    public void DocumentSearchGathersTheFolderDocuments()
    {
        string root = InitializeModels();
        try
        {
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "report.pdf"), "%PDF-1.4\n" + new string('x', 100));
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "readme.txt"), "plain text notes, long enough to read");
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "photo.png"), Png(2048));

            var documents = Assert.Single(Scan(folder, new DocumentProfileScanner()).OfType<DocumentProfile>());
            Assert.Equal(2, documents.TotalItemsCountInSession);
        }
        finally
        {
            Release(root);
        }
    }
}
