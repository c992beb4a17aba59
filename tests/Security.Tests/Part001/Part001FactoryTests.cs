using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.SystemFiles;
using Triage.Base.Ui.Helpers;
using Triage.Base.Ui.Results;
using Xunit;

/// <summary>
/// The registry's factory files (ProductFactories.cs, .Codes021To073, .Codes074To126 and .Codes180To225) as the triage search runs
/// them: the search that the triage page starts (012's ContextFactory) over a made folder.
/// </summary>
public class Part001FactoryTests : IDisposable
{
    private readonly string _root;
    private readonly IFeaturesManager _savedLicence = AppServices.FeaturesManager;
    private readonly ITaskLogger _savedStore = AppServices.PrimaryStore;
    private readonly TaskLogger _logger;

    public Part001FactoryTests()
    {
        _root = Path.Combine(Path.GetTempPath(), "p001f-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(_root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = _root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(configuration);
        _logger = new TaskLogger(Path.Combine(_root, "app.log"), "test");
        AppServices.PrimaryStore = _logger;
        AppServices.FeaturesManager = Part001Tests.ProgramLicence(Fennetor.Core.License.Features.ModuleMobileForensics, Fennetor.Core.License.Features.ModuleComputerForensics);
    }

    public void Dispose()
    {
        AppServices.FeaturesManager = _savedLicence;
        AppServices.PrimaryStore = _savedStore;
        Fennetor.IO.Configuration.UninitializeAppLayer();
        Directory.Delete(_root, true);
    }

    // One finder of each factory file: TextMe's database (ProductFactories.cs, a messenger), a
    // folder with a torrent (.Codes021To073, P2P), the notifications library in its server folder
    // (.Codes074To126) and Threema's preferences (.Codes180To225, an application). Each found profile names its finder through the
    // searchers manager, as the items-to-export page shows it.
    [Fact]
    public void Search_FindsProfilesOfTheFindersOfEachFactoryFile()
    {
        string folder = Path.Combine(_root, "case");
        Directory.CreateDirectory(Path.Combine(folder, "downloads"));
        Directory.CreateDirectory(Path.Combine(folder, "UserNotificationsServer"));
        File.WriteAllBytes(Path.Combine(folder, "TextMe2.sqlite"), new byte[] { 1 });
        File.WriteAllBytes(Path.Combine(folder, "downloads", "image.torrent"), new byte[] { 2 });
        File.WriteAllBytes(Path.Combine(folder, "UserNotificationsServer", "Library.plist"), new byte[] { 3 });
        File.WriteAllBytes(Path.Combine(folder, "ch.threema.app_preferences.xml"), new byte[] { 4 });

        var options = new TriageOptionsResult { SourcesPaths = new[] { folder } };
        ITriageProfileSearcher searcher = new ContextFactory(new ConfigurationProvider(_logger)).CreateProfileSearcher(_logger);
        searcher.AddSearchCompletedHandler((sender, e) => options.ProfileSearchResult = e.GetProfileSearchResults());
        ICancellationTokenSource cts = new CallbackCancellationTokenSource();
        cts.Run(async cancelable => searcher.StartProfileSearch(options.GetConfigurationForProfileSearcher(false), cancelable), _logger).Wait();

        Assert.False(options.ProfileSearchResult.IsCanceled());
        List<IProfile> found = options.ProfileSearchResult.GetSnapshot().Select(entry => entry.Profile).Cast<IProfile>().ToList();
        IProfileSearchersManager searchers = ((IProfileSearchersManagerFactory)new LoggerProvider(_logger)).Create();
        Func<string, string, IProfile> foundBy = (finder, path) => found.SingleOrDefault(p =>
            p.Path == Path.Combine(folder, path) && searchers.GetSearcherByDataTypeInfoId(p.DataTypeInfoId)?.DisplayName == finder);

        Assert.IsType<ImProfile>(foundBy("TextMeAnalyzer", "TextMe2.sqlite"));
        Assert.Equal(ArtifactKind.P2PFolder, Assert.IsType<P2PArtifactProfile>(foundBy("TorrentProfileAnalyzer", "downloads")).P2PArtifactType);
        Assert.IsType<NotificationProfile>(foundBy("Brook", Path.Combine("UserNotificationsServer", "Library.plist")));
        Assert.Equal(ApplicationType.Threema, Assert.IsType<ApplicationProfile>(foundBy("PreferencesXmlAnalyzer", "ch.threema.app_preferences.xml")).ApplicationType);
    }

    // SHAREit's folder finder: a SHAREit folder holding its Buddy.db gives one account per subfolder;
    // a folder of that name without the database gives none.
    [Fact]
    public void ShareItFolderWithItsBuddyDatabaseGivesItsAccounts()
    {
        string folder = Path.Combine(_root, "SHAREit");
        Directory.CreateDirectory(Path.Combine(folder, "ann"));
        string other = Path.Combine(_root, "other", "SHAREit");
        Directory.CreateDirectory(Path.Combine(other, "bob"));
        File.WriteAllBytes(Path.Combine(folder, "Buddy.db"), new byte[] { 1 });
        var finder = new ShareItProfileAnalyzer();
        var profiles = new List<IProfile>();

        List<ProfileEntry> found = finder.EnumerateProfiles(null, Fennetor.IO.Model.DirectoryInfoModel.Create(folder), new List<string>(), 0, profiles, _logger).ToList();

        var account = Assert.IsType<P2PArtifactProfile>(Assert.Single(profiles));
        Assert.Single(found);
        Assert.Equal(Path.Combine(folder, "ann"), account.Path);
        Assert.Equal("ann", account.DisplayName);
        Assert.Empty(finder.EnumerateProfiles(null, Fennetor.IO.Model.DirectoryInfoModel.Create(other), new List<string>(), 0, profiles, _logger));
    }

    // With the cloud module, a cloud snapshot database (its cloud_entry table with the path and
    // hash columns, and its local_entry table) is found as a cloud profile by SnapshotCloudAnalyzer.
    [Fact]
    public void Search_FindsTheCloudSnapshotDatabase()
    {
        string folder = Path.Combine(_root, "drive");
        Directory.CreateDirectory(folder);
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(folder, "snapshot.db")))
        {
            connection.Open();
            using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE cloud_entry (doc_id TEXT, path TEXT, hash TEXT); CREATE TABLE local_entry (inode_number INTEGER, path TEXT)", connection))
            {
                command.ExecuteNonQuery();
            }
        }
        System.Data.SQLite.SQLiteConnection.ClearAllPools();
        AppServices.FeaturesManager = Part001Tests.ProgramLicence(Fennetor.Core.License.Features.ModuleCloudForensics);

        var options = new TriageOptionsResult { SourcesPaths = new[] { folder } };
        ITriageProfileSearcher searcher = new ContextFactory(new ConfigurationProvider(_logger)).CreateProfileSearcher(_logger);
        searcher.AddSearchCompletedHandler((sender, e) => options.ProfileSearchResult = e.GetProfileSearchResults());
        ICancellationTokenSource cts = new CallbackCancellationTokenSource();
        cts.Run(async cancelable => searcher.StartProfileSearch(options.GetConfigurationForProfileSearcher(false), cancelable), _logger).Wait();

        IProfileSearchersManager searchers = ((IProfileSearchersManagerFactory)new LoggerProvider(_logger)).Create();
        Assert.Contains(options.ProfileSearchResult.GetSnapshot().Select(entry => entry.Profile).Cast<IProfile>(), p =>
            p is EvidenceCenter.DataModel.Cloud.CloudFileProfile && p.Path == Path.Combine(folder, "snapshot.db")
            && searchers.GetSearcherByDataTypeInfoId(p.DataTypeInfoId)?.DisplayName == "SnapshotCloudAnalyzer");
    }
}
