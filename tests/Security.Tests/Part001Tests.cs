using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using Xunit;

public class Part001Tests
{
    // Name matching: the finders compare file and folder names without case.
    [Fact]
    public void NameMatchingIgnoresCaseAndNeverMatchesNull()
    {
        Assert.True(NameMatcher.AreEqual("History.DB", "history.db"));
        Assert.True(NameMatcher.StartsWith("grindr_42.db", "GRINDR_"));
        Assert.True(NameMatcher.EndsWith("grindr_42.db", ".DB"));
        Assert.False(NameMatcher.StartsWith("db.grindr", "grindr"));
        Assert.False(NameMatcher.AreEqual(null, "history.db"));
        Assert.False(NameMatcher.EndsWith("history.db", null));
    }

    [Fact]
    public void NameListsMatchWholeNamesAndWildcardPatterns()
    {
        string[] logNames = { "*_*", "*-*-*.html" };
        Assert.True(NameMatcher.MatchesAny(logNames, "2021-03-04.html"));
        Assert.True(NameMatcher.MatchesAny(logNames, "buddy_name"));
        Assert.False(NameMatcher.MatchesAny(logNames, "2021.html"));
        Assert.True(NameMatcher.MatchesAny(new[] { "NTUSER.DAT", "SAM" }, "ntuser.dat"));
        Assert.False(NameMatcher.MatchesAny(new[] { "NTUSER.DAT" }, "ntuser.dat.log"));
    }

    // Ids are cut out of names: an extension or comment mark is taken off, a journal name gives its database.
    [Fact]
    public void NamesLoseTheirSuffixOrTheTextFromTheLastMarker()
    {
        Assert.Equal("79161234567", NameMatcher.TrimMarker("79161234567.db", ".db"));
        Assert.Equal("notes.txt", NameMatcher.TrimMarker("notes.txt", ".db"));
        Assert.Equal("0 4 * * * backup", NameMatcher.TrimMarker("#0 4 * * * backup", "#", System.StringComparison.InvariantCulture));
        Assert.Equal("main.db", NameMatcher.TextBeforeLast("main.db-journal", "-journal", System.StringComparison.InvariantCulture));
        Assert.Equal("12", NameMatcher.Strip("a12a", "a", System.StringComparison.Ordinal));
    }

    // Heuristics: a multi-criteria heuristic is tried as the list of its parts, in order.
    [Fact]
    public void MultiCriteriaHeuristicIsTriedPartByPart()
    {
        ProfileSearchHeuristic byName = ProfileSearchHeuristic.CreateFilenameBased("Connections_incoming.txt");
        ProfileSearchHeuristic byTables = ProfileSearchHeuristic.CreateSqliteFilenameBased("sms.db", new SQLiteFileHeuristic(new[] { "message", "handle" }));
        ProfileSearchHeuristic nested = MultiCriteriaProfileSearchHeuristic.Create(new[] { byTables });

        var tried = MultiCriteriaProfileSearchHeuristic.Create(new[] { byName, nested }).ToHeuristicsList();

        Assert.Equal(new[] { byName, byTables }, tried.ToArray());
        Assert.False(byName.IsSqlite);
        Assert.True(byTables.IsSqlite);
        Assert.Equal(new[] { "message", "handle" }, byTables.DbHeuristics.Single().Tables.Select(t => t.TableName).ToArray());
        Assert.Equal(byName.ToHeuristicsList().Single(), byName);
    }

    // A task's status comes from what it counted: only failures fail it, mixed results are errors.
    [Fact]
    public void StatusAccumulatorTellsFailureFromErrors()
    {
        var status = new TaskStatusAccumulator();
        Assert.Equal(TaskStatus.NotStarted, status.Status);
        status.FailureOccurred();
        Assert.Equal(TaskStatus.Failure, status.Status);
        status.SuccessItem();
        Assert.Equal(TaskStatus.Errors, status.Status);

        var clean = new TaskStatusAccumulator();
        clean.SuccessItem();
        Assert.Equal(TaskStatus.Success, clean.Status);
    }

    // Carved records: each field follows its tag; a count is a 7-bit varint, a name ends at zero.
    [Fact]
    public void CarvedHostRecordReadsItsTaggedFields()
    {
        byte[] data =
        {
            152, 7, (byte)'h', (byte)'o', (byte)'s', (byte)'t', 0,
            165, 7, 0xAC, 0x02,
            177, 7, 2,
            184, 1, (byte)'u', (byte)'r', (byte)'l', 0
        };

        HostInfo host = new HostInfo(new SignatureScanner.EmbeddedRecord(data));

        Assert.True(host.IsValid);
        Assert.Equal("host", host.Name);
        Assert.Equal(300u, host.Count);
        Assert.Equal("url", host.Url);
        Assert.Null(host.Description);
        Assert.True(host.HasName());
        Assert.False(new HostInfo(new SignatureScanner.EmbeddedRecord(new byte[] { 177, 7, 1 })).IsValid);
    }

    // The folder walk counts the folders below a root, three levels deep at most.
    [Fact]
    public void FolderWalkCountsSubfoldersToItsDepthLimit()
    {
        string root = InitializeModels();
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "a", "b", "c", "d"));
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "x"));
        try
        {
            var walker = new DirectoryWalker(true, new ConsoleLogger(), false, new CancelController(new System.Threading.CancellationTokenSource()));
            var progress = new System.Collections.Generic.List<int>();
            int total = 0;
            walker.CountDirectories(Fennetor.IO.Model.DirectoryInfoModel.Create(root), progress.Add, ref total);

            // root holds a and x (2), a holds b (3), b holds c (4); c is at the depth limit, so d is not counted.
            Assert.Equal(4, total);
            // Progress is reported once per folder visited below the root (x, a, b, c).
            Assert.Equal(4, progress.Count);
            Assert.Equal(4, progress.Max());
        }
        finally
        {
            Release(root);
        }
    }

    // Registers the program's IO models rooted in a new temp folder (folders listed through System.IO, see PosixDirectoryInfoModel).
    private static string InitializeModels()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001-" + System.Guid.NewGuid().ToString("N"));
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

    // Hash sets: new ones get the next stored id (never reused), removal keeps the others.
    [Fact]
    public void HashSetDescriptorsAreNumberedStoredAndRemoved()
    {
        string root = InitializeModels();
        try
        {
            var first = new EvidenceCenter.DataModel.Hash.HashSetDescriptor { Label = "known files", Path = "/cases/known.txt" };
            var second = new EvidenceCenter.DataModel.Hash.HashSetDescriptor { Label = "alerts", Path = "/cases/alerts.txt" };
            EvidenceCenter.DataModel.Hash.HashSetDescriptor.AddDescriptors(new[] { first, second });

            Assert.Equal(new[] { 1, 2 }, EvidenceCenter.DataModel.Hash.HashSetDescriptor.GetAllDescriptors().Select(d => d.Id).ToArray());
            Assert.Equal("alerts", EvidenceCenter.DataModel.Hash.HashSetDescriptor.GetLabelById(2));

            EvidenceCenter.DataModel.Hash.HashSetDescriptor.RemoveDescriptors(new[] { first });
            Assert.Equal("[DELETED]", EvidenceCenter.DataModel.Hash.HashSetDescriptor.GetLabelById(1));

            var third = new EvidenceCenter.DataModel.Hash.HashSetDescriptor { Label = "new" };
            EvidenceCenter.DataModel.Hash.HashSetDescriptor.AddDescriptors(EvidenceCenter.DataModel.Hash.HashSetDescriptor.GetAllDescriptors().Concat(new[] { third }).ToList());
            Assert.Equal(new[] { 2, 3 }, EvidenceCenter.DataModel.Hash.HashSetDescriptor.GetAllDescriptors().Select(d => d.Id).ToArray());
        }
        finally
        {
            Release(root);
        }
    }

    // A chat log record: the tagged fields, "yes" marks an incoming message, the time is Unix seconds.
    [Fact]
    public void ChatLogRecordIsReadFromItsTags()
    {
        string record = "<incoming>yes</incoming>\r\n\t<peer_id>42</peer_id>\r\n\t<display_name>Ann</display_name>\r\n\t<time>1600000000</time>\r\n\t<message>see you</message>";

        MessageParser.ChatMessage message = MessageParser.Parse(System.Text.Encoding.UTF8.GetBytes(record)).Single();

        Assert.True(message.Incoming);
        Assert.Equal("42", message.PeerId);
        Assert.Equal("Ann", message.DisplayName);
        Assert.Equal("see you", message.Message);
        Assert.Equal(new System.DateTime(2020, 9, 13, 12, 26, 40, System.DateTimeKind.Utc), message.Time);
        Assert.False(MessageParser.Parse(System.Text.Encoding.UTF8.GetBytes(record.Replace(">yes<", ">no<"))).Single().Incoming);
    }

    // A chat log of several records gives one message for each, in order.
    [Fact]
    public void ChatLogRecordsAreReadOneByOne()
    {
        string log = "<incoming>yes</incoming>\r\n\t<peer_id>42</peer_id>\r\n\t<display_name>Ann</display_name>\r\n\t<time>1600000000</time>\r\n\t<message>see you</message>\r\n"
            + "<incoming>no</incoming>\r\n\t<peer_id>43</peer_id>\r\n\t<display_name>Bob</display_name>\r\n\t<time>1600000060</time>\r\n\t<message>bye</message>\r\n";

        var messages = MessageParser.Parse(System.Text.Encoding.UTF8.GetBytes(log)).ToList();

        Assert.Equal(new[] { "see you", "bye" }, messages.Select(message => message.Message));
        Assert.Equal(new[] { "42", "43" }, messages.Select(message => message.PeerId));
        Assert.Equal(new[] { true, false }, messages.Select(message => message.Incoming));
    }

    // The program's licence manager over a licence file the test writes, with the listed modules on.
    internal static EvidenceCenter.Base.IFeaturesManager ProgramLicence(params string[] modules)
    {
        string path = System.IO.Path.GetTempFileName();
        try
        {
            System.IO.File.WriteAllText(path, "<triage>" + string.Concat(modules.Select(module => $"<module><name>{module}</name><value>true</value></module>")) + "</triage>");
            return new EvidenceCenter.Launcher.FeaturesManager.FeaturesManager(path);
        }
        finally
        {
            System.IO.File.Delete(path);
        }
    }

    // The licence filter: an analyzer runs only when the licence has its module (the kind of evidence it reads).
    [Fact]
    public void AnalyzersWithoutTheirLicenceModuleAreLeftOut()
    {
        var saved = AppServices.FeaturesManager;
        try
        {
            AppServices.FeaturesManager = ProgramLicence(Fennetor.Core.License.Features.ModuleMobileForensics);
            var messengers = AnalyzerFilter.GetFilteredAnalyzers(true).ToList();
            Assert.NotEmpty(messengers);
            Assert.All(messengers, entry => Assert.Equal(HistoryType.InstantMessenger, entry.HistoryType));

            AppServices.FeaturesManager = ProgramLicence();
            Assert.Empty(AnalyzerFilter.GetFilteredAnalyzers(true));
        }
        finally
        {
            AppServices.FeaturesManager = saved;
        }
    }

    // The folder search: the licensed analyzers of the registry (ItemLoader) walk a folder the test builds
    // with the search's scanner (PageScanner), which hands what they find to its result sink.
    [Fact]
    public void FolderSearchFindsProfilesOfDifferentKinds()
    {
        string root = InitializeModels();
        var saved = AppServices.FeaturesManager;
        var savedLogger = AppServices.PrimaryStore;
        try
        {
            var logger = new ConsoleLogger();
            AppServices.PrimaryStore = logger;
            AppServices.FeaturesManager = ProgramLicence(Fennetor.Core.License.Features.ModuleMobileForensics);
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "com.opengarden.firechat"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "grindr.db"), new byte[] { 1, 2, 3 });
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "lightspeed-userDatabases"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "lightspeed-userDatabases", "lightspeed-100042.db"), new byte[] { 1 });

            new ItemLoader(logger).FindArtifacts(out var fileSources, out var folderSources);
            var found = new System.Collections.Generic.List<ProfileEntry>();
            var scanner = new PageScanner(true, fileSources, folderSources, true, new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<IProfile>(),
                new DiskSource(new CaseRecord(), null, Fennetor.IO.Handles.DeviceType.SingleFolder, folder, null), null, logger, false,
                new CancelController(new System.Threading.CancellationTokenSource()), new EvidenceCenter.Base.TaskStatusAccumulator(),
                (items, context, partition, folders, profiles) => found.AddRange(items), visited => { });
            int counter = 0;
            scanner.ScanPath(folder, ref counter);

            var profiles = found.Select(entry => entry.Profile).ToList();
            Assert.Contains(profiles, p => p is ImProfile && ((Fennetor.Core.DataModel.Profile.IProfile)p).Path.EndsWith("grindr.db"));
            Assert.Contains(profiles, p => p is ImProfile && ((Fennetor.Core.DataModel.Profile.IProfile)p).Path.EndsWith("com.opengarden.firechat"));
        }
        finally
        {
            AppServices.FeaturesManager = saved;
            AppServices.PrimaryStore = savedLogger;
            Release(root);
        }
    }

    // The triage search job: FolderSearchTask runs the analyzers of ItemLoader over a folder and reports what they find.
    [Fact]
    public void FolderSearchTaskReportsTheProfilesFoundInAFolder()
    {
        string root = InitializeModels();
        var saved = AppServices.FeaturesManager;
        var savedLogger = AppServices.PrimaryStore;
        try
        {
            var logger = new ConsoleLogger();
            AppServices.PrimaryStore = logger;
            AppServices.FeaturesManager = ProgramLicence(Fennetor.Core.License.Features.ModuleMobileForensics);
            string folder = System.IO.Path.Combine(root, "case");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "com.opengarden.firechat"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "grindr.db"), new byte[] { 1, 2, 3 });

            var task = new FolderSearchTask(logger, new ItemLoader(logger));
            var found = new System.Collections.Generic.List<ProfileEntry>();
            bool finished = false;
            task.AddProfilesFoundHandler((sender, e) => { lock (found) found.AddRange(e.Profiles); });
            task.AddSearchFinishedHandler((sender, e) => finished = true);
            task.Search(new ProfileSearcherConfiguration(false, new[] { folder }, false, false, new System.Collections.Generic.List<long>()),
                new CancelController(new System.Threading.CancellationTokenSource()));

            Assert.True(finished);
            Assert.False(task.IsRunning());
            var profiles = found.Select(entry => entry.Profile).ToList();
            Assert.Contains(profiles, p => p is ImProfile && ((Fennetor.Core.DataModel.Profile.IProfile)p).Path.EndsWith("grindr.db"));
            Assert.Contains(profiles, p => p is ImProfile && ((Fennetor.Core.DataModel.Profile.IProfile)p).Path.EndsWith("com.opengarden.firechat"));
        }
        finally
        {
            AppServices.FeaturesManager = saved;
            AppServices.PrimaryStore = savedLogger;
            Release(root);
        }
    }

    // Builds a small registry hive: a root key "ROOT" with the value Name = "Ann" (REG_SZ) and one subkey "Software".
    private static byte[] BuildHive()
    {
        var hive = new byte[4096 + 4096];
        System.Text.Encoding.ASCII.GetBytes("regf").CopyTo(hive, 0);
        System.BitConverter.GetBytes(0x20).CopyTo(hive, 0x24);
        System.Text.Encoding.ASCII.GetBytes("hbin").CopyTo(hive, 4096);
        System.Action<int, byte[]> put = (offset, bytes) => bytes.CopyTo(hive, 4096 + offset);
        System.Func<string, int, int, int, int, byte[]> key = (name, subkeys, subkeyList, values, valueList) =>
        {
            var cell = new byte[80 + name.Length];
            System.BitConverter.GetBytes(-cell.Length).CopyTo(cell, 0);
            System.Text.Encoding.ASCII.GetBytes("nk").CopyTo(cell, 4);
            System.BitConverter.GetBytes((ushort)0x20).CopyTo(cell, 6);
            System.BitConverter.GetBytes(new System.DateTime(2020, 1, 2, 0, 0, 0, System.DateTimeKind.Utc).ToFileTimeUtc()).CopyTo(cell, 8);
            System.BitConverter.GetBytes(subkeys).CopyTo(cell, 24);
            System.BitConverter.GetBytes(subkeyList).CopyTo(cell, 32);
            System.BitConverter.GetBytes(values).CopyTo(cell, 40);
            System.BitConverter.GetBytes(valueList).CopyTo(cell, 44);
            System.BitConverter.GetBytes(-1).CopyTo(cell, 52);
            System.BitConverter.GetBytes((ushort)name.Length).CopyTo(cell, 76);
            System.Text.Encoding.ASCII.GetBytes(name).CopyTo(cell, 80);
            return cell;
        };
        put(0x20, key("ROOT", 1, 0x200, 1, 0x300));
        put(0x100, key("Software", 0, -1, 0, -1));
        var leaf = new byte[16];
        System.BitConverter.GetBytes(-16).CopyTo(leaf, 0);
        System.Text.Encoding.ASCII.GetBytes("lf").CopyTo(leaf, 4);
        System.BitConverter.GetBytes((ushort)1).CopyTo(leaf, 6);
        System.BitConverter.GetBytes(0x100).CopyTo(leaf, 8);
        put(0x200, leaf);
        var list = new byte[8];
        System.BitConverter.GetBytes(-8).CopyTo(list, 0);
        System.BitConverter.GetBytes(0x400).CopyTo(list, 4);
        put(0x300, list);
        var data = System.Text.Encoding.Unicode.GetBytes("Ann\0");
        var vk = new byte[24 + 4];
        System.BitConverter.GetBytes(-vk.Length).CopyTo(vk, 0);
        System.Text.Encoding.ASCII.GetBytes("vk").CopyTo(vk, 4);
        System.BitConverter.GetBytes((ushort)4).CopyTo(vk, 6);
        System.BitConverter.GetBytes(data.Length).CopyTo(vk, 8);
        System.BitConverter.GetBytes(0x500).CopyTo(vk, 12);
        System.BitConverter.GetBytes(1).CopyTo(vk, 16);
        System.BitConverter.GetBytes((ushort)1).CopyTo(vk, 20);
        System.Text.Encoding.ASCII.GetBytes("Name").CopyTo(vk, 24);
        put(0x400, vk);
        var dataCell = new byte[4 + data.Length];
        System.BitConverter.GetBytes(-dataCell.Length).CopyTo(dataCell, 0);
        data.CopyTo(dataCell, 4);
        put(0x500, dataCell);
        return hive;
    }

    // The registry hive reader: a key's name, values, subkeys and last write time.
    [Fact]
    public void RegistryHiveKeysAndValuesAreRead()
    {
        string root = InitializeModels();
        try
        {
            string path = System.IO.Path.Combine(root, "NTUSER.DAT");
            System.IO.File.WriteAllBytes(path, BuildHive());
            using (var reader = new RegistryHiveReader(Fennetor.IO.Model.FileInfoModel.Create(path)))
            {
                RegistryKeyNode2 rootKey = reader.OpenRoot();
                Assert.Equal("ROOT", rootKey.DisplayName());
                Assert.Equal(Microsoft.Win32.RegistryValueKind.String, rootKey.GetValueKind("Name"));
                Assert.Equal("Ann", ((string)rootKey.GetValue("Name", null, Microsoft.Win32.RegistryValueOptions.None)).TrimEnd('\0'));
                Assert.Equal("none", rootKey.GetValue("Missing", "none", Microsoft.Win32.RegistryValueOptions.None));
                Assert.Equal(new[] { "Software" }, rootKey.SubKeyNames().ToArray());
                Assert.Equal(new System.DateTime(2020, 1, 2, 0, 0, 0, System.DateTimeKind.Utc), rootKey.GetLastWriteTime());
            }
        }
        finally
        {
            Release(root);
        }
    }

    // SQLite probing: a finder's database check reads the file's tables and columns (names without case); a file that is no database has none.
    [Fact]
    public void SqliteProbeFindsTablesAndColumnsOnlyInDatabases()
    {
        string root = InitializeModels();
        try
        {
            var logger = new ConsoleLogger();
            string dbPath = System.IO.Path.Combine(root, "keep.db");
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + dbPath))
            {
                connection.Open();
                using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE list_item (id INTEGER, text TEXT)", connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            string textPath = System.IO.Path.Combine(root, "notes.db");
            System.IO.File.WriteAllText(textPath, "not a database");

            var db = Fennetor.IO.Model.FileInfoModel.Create(dbPath);
            Assert.True(SqliteDatabase.FileContainsTable(db, "LIST_ITEM", logger));
            Assert.False(SqliteDatabase.FileContainsTable(db, "message", logger));
            Assert.True(SqliteDatabase.FileContainsTableMatching(db, "list_item", new[] { "id", "TEXT" }, logger));
            Assert.False(SqliteDatabase.FileContainsTableMatching(db, "list_item", new[] { "id", "date" }, logger));
            Assert.False(SqliteDatabase.FileContainsTable(Fennetor.IO.Model.FileInfoModel.Create(textPath), "list_item", logger));
            Assert.True(SqliteHeaderCheck.IsSqliteFile(dbPath));
        }
        finally
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Release(root);
        }
    }

    // Plist check: an XML file that names plist after its declaration is a plist; a text file that only mentions plists is not.
    [Fact]
    public void XmlPlistIsTakenAndPlainTextIsNot()
    {
        string root = InitializeModels();
        try
        {
            string plistPath = System.IO.Path.Combine(root, "account.plist");
            System.IO.File.WriteAllText(plistPath, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE plist PUBLIC \"-//Apple//DTD PLIST 1.0//EN\" \"http://www.apple.com/DTDs/PropertyList-1.0.dtd\">\n<plist version=\"1.0\"><dict/></plist>\n");
            string textPath = System.IO.Path.Combine(root, "notes.txt");
            System.IO.File.WriteAllText(textPath, "Notes: the account settings are kept in a plist file.\n");

            Assert.True(PlistSignatureDetector.IsPlistFile(Fennetor.IO.Model.FileInfoModel.Create(plistPath)));
            Assert.False(PlistSignatureDetector.IsPlistFile(Fennetor.IO.Model.FileInfoModel.Create(textPath)));
        }
        finally
        {
            Release(root);
        }
    }

    // Text event logs: a file named with one of the numbered extensions whose first line carries a date as its third word is one.
    [Fact]
    public void NumberedTextEventLogIsMatched()
    {
        string root = InitializeModels();
        try
        {
            string logPath = System.IO.Path.Combine(root, "events.001");
            System.IO.File.WriteAllText(logPath, "Event 7036 2020-05-01 service started\r\n");

            Assert.True(SystemEventLogAnalyzer.IsMatchingFile(Fennetor.IO.Model.FileInfoModel.Create(logPath)));
        }
        finally
        {
            Release(root);
        }
    }

    // Column bindings: a row class's mapped properties are found as properties, its mapped fields as fields.
    [Fact]
    public void ColumnAttributesAreFoundOnPropertiesAndOnFieldsApart()
    {
        var properties = ReflectionCache.GetPropertyAttributeMapOf<DatabaseReader.Database, BackingFieldColumnAttribute>();

        Assert.Equal(new[] { "id", "name" }, properties.Keys.Select(member => member.Name).OrderBy(name => name).ToArray());
        Assert.All(properties.Keys, member => Assert.IsAssignableFrom<System.Reflection.PropertyInfo>(member));
        Assert.Empty(ReflectionCache.GetFieldAttributeMapOf<DatabaseReader.Database, BackingFieldColumnAttribute>());
    }

    // An encrypted database (1024-byte pages, each AES-encrypted with its own IV) reads back as the plain pages,
    // also when a read crosses into a page not yet decrypted; at the end a read gives 0.
    [Fact]
    public void EncryptedDatabasePagesReadBackPlainAcrossPageBounds()
    {
        byte[] key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
        byte[] plain = new byte[3 * 1024];
        SqlSyntaxConstants.HeaderBytes.CopyTo(plain, 0);
        for (int i = 16; i < plain.Length; i++)
        {
            plain[i] = (i % 1024) < 976 ? (byte)(i / 1024 + 1 + i % 7) : (byte)0;
        }
        byte[] file = new byte[plain.Length];
        using (var aes = System.Security.Cryptography.Aes.Create())
        {
            aes.Key = key;
            aes.Padding = System.Security.Cryptography.PaddingMode.None;
            for (int page = 0; page < 3; page++)
            {
                // The first page keeps 16 salt bytes where the header string goes; the IV follows the encrypted part.
                int start = page == 0 ? 16 : 0;
                aes.IV = Enumerable.Range(page * 16, 16).Select(i => (byte)i).ToArray();
                byte[] encrypted = aes.CreateEncryptor().TransformFinalBlock(plain, page * 1024 + start, 976 - start);
                encrypted.CopyTo(file, page * 1024 + start);
                aes.IV.CopyTo(file, page * 1024 + 976);
            }
        }

        using (var stream = new LegacyPageReader(new System.IO.MemoryStream(file), new PageDecryptor(key), new System.IO.MemoryStream()))
        {
            byte[] buffer = new byte[100];
            Assert.Equal(100, stream.Read(buffer, 0, 100));
            Assert.Equal(plain.Take(100), buffer);

            stream.Seek(2048, System.IO.SeekOrigin.Begin);
            Assert.Equal(100, stream.Read(buffer, 0, 100));
            Assert.Equal(plain.Skip(2048).Take(100), buffer);

            stream.Seek(1000, System.IO.SeekOrigin.Begin);
            Assert.Equal(100, stream.Read(buffer, 0, 100));
            Assert.Equal(plain.Skip(1000).Take(100), buffer);

            stream.Seek(3072, System.IO.SeekOrigin.Begin);
            Assert.Equal(0, stream.Read(buffer, 0, 100));
        }
    }

    // A hash database whose rows lack some hashes (NULL): the hashes that are there are all taken.
    [Fact]
    public void HashDatabaseRowsWithAMissingHashAreLoaded()
    {
        string root = InitializeModels();
        try
        {
            string md5First = new string('A', 32), md5Second = new string('B', 32), sha1Second = new string('C', 40);
            string dbPath = System.IO.Path.Combine(root, "known.db");
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + dbPath))
            {
                connection.Open();
                using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE METADATA (md5 TEXT, sha1 TEXT)", connection))
                {
                    command.ExecuteNonQuery();
                }
                foreach (var row in new[] { new object[] { md5First, null }, new object[] { md5Second, sha1Second } })
                {
                    using (var command = new System.Data.SQLite.SQLiteCommand("INSERT INTO METADATA (md5, sha1) VALUES (@md5, @sha1)", connection))
                    {
                        command.Parameters.AddWithValue("@md5", row[0]);
                        command.Parameters.AddWithValue("@sha1", row[1]);
                        command.ExecuteNonQuery();
                    }
                }
            }
            var descriptor = new EvidenceCenter.DataModel.Hash.HashSetDescriptor { Label = "known", Path = dbPath, WelrafenHashSetDbPath = "known", PrefixLength = 1, FilesInFolder = 16 };
            string folder = System.IO.Path.Combine(root, "known", "Folder1");
            System.IO.Directory.CreateDirectory(folder);

            using (var provider = ArtifactPathHelper.CreateProvider(dbPath))
            {
                provider.Attach(descriptor);
            }

            // Stored hash files are named by algorithm: 2 is MD5, 1 is SHA-1.
            System.Func<string, string[]> stored = pattern => System.IO.Directory.GetFiles(folder, pattern).SelectMany(System.IO.File.ReadAllLines).OrderBy(h => h).ToArray();
            Assert.Equal(new[] { md5First, md5Second }, stored("2_*.txt"));
            Assert.Equal(new[] { sha1Second }, stored("1_*.txt"));
        }
        finally
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Release(root);
        }
    }
}
