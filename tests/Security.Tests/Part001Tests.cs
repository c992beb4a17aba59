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
        Assert.True(NameMatcher.m("History.DB", "history.db"));
        Assert.True(NameMatcher.x("grindr_42.db", "GRINDR_"));
        Assert.True(NameMatcher.i("grindr_42.db", ".DB"));
        Assert.False(NameMatcher.x("db.grindr", "grindr"));
        Assert.False(NameMatcher.m(null, "history.db"));
        Assert.False(NameMatcher.i("history.db", null));
    }

    [Fact]
    public void NameListsMatchWholeNamesAndWildcardPatterns()
    {
        string[] logNames = { "*_*", "*-*-*.html" };
        Assert.True(NameMatcher.l(logNames, "2021-03-04.html"));
        Assert.True(NameMatcher.l(logNames, "buddy_name"));
        Assert.False(NameMatcher.l(logNames, "2021.html"));
        Assert.True(NameMatcher.l(new[] { "NTUSER.DAT", "SAM" }, "ntuser.dat"));
        Assert.False(NameMatcher.l(new[] { "NTUSER.DAT" }, "ntuser.dat.log"));
    }

    // Ids are cut out of names: an extension or comment mark is taken off, a journal name gives its database.
    [Fact]
    public void NamesLoseTheirSuffixOrTheTextFromTheLastMarker()
    {
        Assert.Equal("79161234567", NameMatcher.a("79161234567.db", ".db"));
        Assert.Equal("notes.txt", NameMatcher.a("notes.txt", ".db"));
        Assert.Equal("0 4 * * * backup", NameMatcher.a("#0 4 * * * backup", "#", System.StringComparison.InvariantCulture));
        Assert.Equal("main.db", NameMatcher.p("main.db-journal", "-journal", System.StringComparison.InvariantCulture));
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
}
