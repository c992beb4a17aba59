using System.Linq;
using EvidenceCenter.Base;
using Xunit;

public class Part001RegistryTests
{
    // The registry: an analyzer is found by its code, and each call of the entry makes a new profile
    // source that knows that code; the entry's kind of history follows what the analyzer finds.
    [Fact]
    public void RegistryFindsAnAnalyzerByItsCode()
    {
        ProductFactories.Entry entry = ProductFactories.FilterProfiles().First(e => e.Name == nameof(BrowserHistoryAnalyzer));

        ProductFactories.Entry found = ProductFactories.FindProfile(entry.Code);
        Assert.Same(entry, found);
        IProfileSearchStrategy first = found.CreateSource();
        IProfileSearchStrategy second = found.CreateSource();
        Assert.IsType<BrowserHistoryAnalyzer>(first);
        Assert.NotSame(first, second);
        Assert.Equal(entry.Code, first.Progress);
        Assert.Equal(nameof(BrowserHistoryAnalyzer), ProductFactories.GetProfileName(entry.Code));

        ProductFactories.Entry messenger = ProductFactories.FilterProfiles().First(e => e.CreateSource() is IMessengerProfile);
        Assert.Equal(HistoryType.InstantMessenger, messenger.HistoryType);
        Assert.Equal(Fennetor.Core.License.Features.ModuleMobileForensics, messenger.Module);
        Assert.Equal(HistoryType.General, entry.HistoryType);
        Assert.Equal(Fennetor.Core.License.Features.ModuleComputerForensics, entry.Module);
        Assert.Equal(Fennetor.Core.License.Features.ModuleCloudForensics, ProductFactories.FilterProfiles().First(e => e.Name == nameof(DropboxAnalyzer)).Module);
    }

    // Codes the registry does not hold find nothing: no entry, an empty name, and they are left out
    // of a list of entries resolved from codes.
    [Fact]
    public void UnknownCodesFindNoAnalyzer()
    {
        int known = ProductFactories.FilterProfiles().First().Code;

        Assert.Null(ProductFactories.FindProfile(-1));
        Assert.Null(ProductFactories.FindProfile(ProductFactories.Code100000 + 1));
        Assert.Equal(string.Empty, ProductFactories.GetProfileName(-1));
        Assert.Equal(new[] { known }, ProductFactories.ResolveProfiles(new[] { -5, known, ProductFactories.Code100000 + 1 }).Select(e => e.Code));
        Assert.Empty(ProductFactories.ResolveProfiles(null));
    }

    // Links: the extension of a link's path gives its MIME type; a path without one keeps the
    // default kind (a document).
    [Fact]
    public void LinkKindAndTypeComeFromThePathExtension()
    {
        ArtifactFilter.LinkInfo audio = ArtifactFilter.ResolveLink(new System.Uri("http://example.org/img/a.AAC?x=1"));
        Assert.Equal("audio/x-aac", audio.Extension);
        Assert.Equal(ArtifactFilter.LinkKind.Unknown, audio.Kind);

        ArtifactFilter.LinkInfo page = ArtifactFilter.ResolveLink(new System.Uri("http://example.org/page"));
        Assert.Equal(ArtifactFilter.LinkKind.Document, page.Kind);
    }

    // An app's settings file is looked up in the folders beside the app's data folder and read as
    // XML, with the characters XML cannot hold read as spaces; a file found nowhere gives no value.
    [Fact]
    public void AppSettingsAreReadFromTheFolderBesideTheData()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001r-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        try
        {
            string app = System.IO.Path.Combine(root, "com.example.app");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(app, "databases"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(app, AndroidFileLocator.SharedPrefsFolder));
            System.IO.File.WriteAllText(System.IO.Path.Combine(app, AndroidFileLocator.SharedPrefsFolder, "prefs.xml"),
                "<map><string name=\"user\">ann\u0001lee</string></map>");
            var profile = new EvidenceCenter.DataModel.Profiles.WindowsTimelineProfile();
            var data = Fennetor.IO.Model.DirectoryInfoModel.Create(System.IO.Path.Combine(app, "databases"));

            var read = AndroidFileLocator.ReadFileInfoFromPaths(profile, data, new[] { AndroidFileLocator.SharedPrefsFolder }, "prefs.xml",
                (System.Xml.XmlDocument document) => document.DocumentElement.InnerText);
            Assert.Equal("ann lee", read.Value);
            Assert.NotNull(read.Origin);

            var missing = AndroidFileLocator.ReadFileInfo(profile, data, "prefs.xml", (System.Xml.XmlDocument document) => document.DocumentElement.InnerText);
            Assert.Null(missing.Value);
            Assert.Null(missing.Origin);
        }
        finally
        {
            Fennetor.IO.Configuration.UninitializeAppLayer();
            System.IO.Directory.Delete(root, true);
        }
    }

    // The installed-apps finder of device backups: a manifest that lists an application with its
    // bundle version, a springboard list of apps with badging (on or off) and the installation log
    // are taken; a manifest without bundle versions is not.
    [Fact]
    public void InstalledAppsAreFoundInManifestsSpringboardListsAndInstallationLogs()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001a-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        try
        {
            System.Func<string, string> plist = body => "<?xml version=\"1.0\"?><plist version=\"1.0\">" + body + "</plist>";
            System.Func<string, string, bool> found = (name, text) =>
            {
                string folder = System.IO.Path.Combine(root, System.Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, name), text);
                var entries = new System.Collections.Generic.List<ProfileEntry>();
                var scanner = new PageScanner(true, new IProfileSearchStrategy[] { new IosInstalledAppsAnalyzer() }, new IProfileSearchStrategy[0], true,
                    new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<IProfile>(),
                    new DiskSource(new CaseRecord(), null, Fennetor.IO.Handles.DeviceType.SingleFolder, folder, null), null, new ConsoleLogger(), false,
                    new CancelController(new System.Threading.CancellationTokenSource()), new TaskStatusAccumulator(),
                    (items, context, partition, folders, profiles) => entries.AddRange(items), visited => { });
                int counter = 0;
                scanner.ScanPath(folder, ref counter);
                return entries.Any(entry => entry.Profile is EvidenceCenter.DataModel.Profiles.IosInstalledAppsProfile);
            };

            Assert.True(found("Manifest.plist", plist("<dict><key>Applications</key><dict><key>com.example.app</key><dict><key>CFBundleVersion</key><string>2.1</string></dict></dict></dict>")));
            Assert.False(found("Manifest.plist", plist("<dict><key>Applications</key><dict><key>com.example.app</key><dict><key>Path</key><string>/a</string></dict></dict></dict>")));
            Assert.True(found("com.apple.springboard.plist", plist("<dict><key>SBDisplayIDsWithBadgingDisabled</key><array><string>com.example.app</string></array></dict>")));
            Assert.False(found("com.apple.springboard.plist", plist("<dict><key>SBDisplayIDsWithBadgingEnabled</key><array/></dict>")));
            Assert.True(found("mobile_installation.log.0", "Installing com.example.app"));
        }
        finally
        {
            Fennetor.IO.Configuration.UninitializeAppLayer();
            System.IO.Directory.Delete(root, true);
        }
    }
    // Dolphin's browser: a browser.db with history and bookmarks tables is Dolphin's where its own
    // webview, webview cache, most-visited and launcher databases lie beside it; a browser.db alone
    // (the UCWeb Browser's) or one without the bookmarks table is not.
    [Fact]
    public void DolphinBrowserIsFoundByItsOwnDatabasesBesideBrowserDb()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001d-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        try
        {
            System.Func<bool, string[], bool> found = (dolphinFiles, tables) =>
            {
                string folder = System.IO.Path.Combine(root, System.Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(folder);
                using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.IO.Path.Combine(folder, "browser.db")))
                {
                    connection.Open();
                    foreach (string table in tables)
                    {
                        using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE " + table + " (url TEXT)", connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
                if (dolphinFiles)
                {
                    foreach (string name in new[] { "dolphin_webview.db", "dolphin_webviewCache.db", "most_visited.db", "launcher2.db" })
                    {
                        System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, name), new byte[] { 1 });
                    }
                }
                var entries = new System.Collections.Generic.List<ProfileEntry>();
                var scanner = new PageScanner(true, new IProfileSearchStrategy[] { new DolphinBrowserAnalyzer2() }, new IProfileSearchStrategy[0], true,
                    new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<IProfile>(),
                    new DiskSource(new CaseRecord(), null, Fennetor.IO.Handles.DeviceType.SingleFolder, folder, null), null, new ConsoleLogger(), false,
                    new CancelController(new System.Threading.CancellationTokenSource()), new TaskStatusAccumulator(),
                    (items, context, partition, folders, profiles) => entries.AddRange(items), visited => { });
                int counter = 0;
                scanner.ScanPath(folder, ref counter);
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                return entries.Any(entry => entry.Profile is EvidenceCenter.DataModel.Browser.BrowserProfile profile
                    && profile.BrowserType == BrowserType.DolphinAndroid);
            };

            Assert.True(found(true, new[] { "history", "bookmarks" }));
            Assert.False(found(false, new[] { "history", "bookmarks" }));
            Assert.False(found(true, new[] { "history" }));
        }
        finally
        {
            Fennetor.IO.Configuration.UninitializeAppLayer();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            System.IO.Directory.Delete(root, true);
        }
    }

    // Baidu's browser: a dbbrowser.db with history and bookmark tables inside the browser's package folder is Baidu's.
    [Fact]
    public void BaiduBrowserIsFoundInItsPackageFolder()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001b-" + System.Guid.NewGuid().ToString("N"));
        string folder = System.IO.Path.Combine(root, "com.baidu.browser.inter", "databases");
        System.IO.Directory.CreateDirectory(folder);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        try
        {
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.IO.Path.Combine(folder, "dbbrowser.db")))
            {
                connection.Open();
                foreach (string table in new[] { "history", "bookmark" })
                {
                    using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE " + table + " (url TEXT)", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            var entries = new System.Collections.Generic.List<ProfileEntry>();
            var scanner = new PageScanner(true, new IProfileSearchStrategy[] { new BaiduBrowserSearcher() }, new IProfileSearchStrategy[0], true,
                new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<IProfile>(),
                new DiskSource(new CaseRecord(), null, Fennetor.IO.Handles.DeviceType.SingleFolder, folder, null), null, new ConsoleLogger(), false,
                new CancelController(new System.Threading.CancellationTokenSource()), new TaskStatusAccumulator(),
                (items, context, partition, folders, profiles) => entries.AddRange(items), visited => { });
            int counter = 0;
            scanner.ScanPath(folder, ref counter);

            Assert.Contains(entries, entry => entry.Profile is EvidenceCenter.DataModel.Browser.BrowserProfile profile && profile.BrowserType == BrowserType.Baidu);
        }
        finally
        {
            Fennetor.IO.Configuration.UninitializeAppLayer();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            System.IO.Directory.Delete(root, true);
        }
    }

    // Digsby's logs: an account folder under a folder named for a chat service (icq), holding a
    // buddy folder with date-named logs (2010-01-01.html), is a Digsby profile; the same under a
    // folder not named for a service is not.
    [Fact]
    public void DigsbyLogsAreFoundUnderAChatServiceFolder()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001g-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        try
        {
            System.Func<string, bool> found = service =>
            {
                string folder = System.IO.Path.Combine(root, System.Guid.NewGuid().ToString("N"));
                string buddy = System.IO.Path.Combine(folder, service, "me", "bob_icq");
                System.IO.Directory.CreateDirectory(buddy);
                System.IO.File.WriteAllText(System.IO.Path.Combine(buddy, "2010-01-01.html"), "<html/>");
                var entries = new System.Collections.Generic.List<ProfileEntry>();
                var scanner = new PageScanner(true, new IProfileSearchStrategy[0], new IProfileSearchStrategy[] { new DigsbyProfileFinder() }, true,
                    new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<IProfile>(),
                    new DiskSource(new CaseRecord(), null, Fennetor.IO.Handles.DeviceType.SingleFolder, folder, null), null, new ConsoleLogger(), false,
                    new CancelController(new System.Threading.CancellationTokenSource()), new TaskStatusAccumulator(),
                    (items, context, partition, folders, profiles) => entries.AddRange(items), visited => { });
                int counter = 0;
                scanner.ScanPath(folder, ref counter);
                return entries.Any(entry => entry.Profile is ImProfile profile && profile.MessengerType == EvidenceCenter.Base.Analyzers.Messenger.MessengerType.Digsby);
            };

            Assert.True(found("icq"));
            Assert.False(found("a_b"));
        }
        finally
        {
            Fennetor.IO.Configuration.UninitializeAppLayer();
            System.IO.Directory.Delete(root, true);
        }
    }
}
