using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.IO.Hash;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Acquisition;
using EvidenceCenter.Base.Analyzers;
using Triage.Base.Ui.Helpers;
using Triage.Base.Ui.Model.Export;
using Triage.Base.Ui.Results;
using Xunit;

namespace Security.Tests.Part016
{
    /// <summary>
    /// The triage wizard's engine as its pages use it. The pages themselves are Stylet screens,
    /// which keep their WPF view in a field, so Mono cannot load them: these tests go through the
    /// classes the pages call (012's ContextFactory/ExecutionContextImpl searcher and LoggerProvider
    /// searchers manager, 013's result and export-tree nodes, 012's TriageExporter and
    /// ReportExporter), in the order the pages call them.
    /// </summary>
    public class TriageSearchExportTests : IDisposable
    {
        private readonly string _root;
        private readonly EvidenceCenter.Base.IFeaturesManager _savedLicence = AppServices.FeaturesManager;
        private readonly ITaskLogger _savedStore = AppServices.PrimaryStore;
        private readonly TaskLogger _logger;

        public TriageSearchExportTests()
        {
            _root = Path.Combine(Path.GetTempPath(), "p016-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_root);
            var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = _root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
            var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
                new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
                new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
                new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
            Fennetor.IO.Configuration.InitializeAppDataRootFolder(configuration);
            _logger = new TaskLogger(Path.Combine(_root, "app.log"), "test");
            AppServices.PrimaryStore = _logger;
            AppServices.FeaturesManager = Part001Tests.ProgramLicence(Fennetor.Core.License.Features.ModuleMobileForensics);
        }

        public void Dispose()
        {
            AppServices.FeaturesManager = _savedLicence;
            AppServices.PrimaryStore = _savedStore;
            Fennetor.IO.Configuration.UninitializeAppLayer();
            Directory.Delete(_root, true);
        }

        // The search runs only the analyzers whose module the licence lists: without the module of
        // the messenger analyzers, the case folder's chats are not found.
        [Fact]
        public void Search_WithALicenceLackingTheModule_FindsNothing()
        {
            AppServices.FeaturesManager = Part001Tests.ProgramLicence(Fennetor.Core.License.Features.ModuleCloudForensics);
            var batches = new List<IProfileSearchResult>();

            TriageOptionsResult options = Search(MakeCaseFolder(), batches);

            Assert.Empty(options.ProfileSearchResult.GetProfileSearchResults());
            Assert.Empty(batches);
        }

        [Fact]
        public void Flow_ProgramModuleBindsEveryPageFactory_AndOnlyAnAdministratorGetsTheRamPages()
        {
            // The factories module the program's bootstrapper adds: the pages make their next
            // pages through these factories.
            var builder = new StyletIoC.StyletIoCBuilder();
            builder.AddModule(new Triage.Ui.Controller.DiModules.AbstractFactoriesModule());
            StyletIoC.IContainer container = builder.BuildContainer();
            foreach (Type factory in new[]
            {
                typeof(Triage.Ui.Controller.IHomeViewModelFactory), typeof(Triage.Ui.Controller.IRamOrNotRamViewModelFactory),
                typeof(Triage.Ui.Controller.IRamOptionsViewModelFactory), typeof(Triage.Ui.Controller.ISelectSourceViewModelFactory),
                typeof(Triage.Ui.Controller.IDriveSelectionViewModelFactory), typeof(Triage.Ui.Controller.IProfileSearchOptionsViewModelFactory),
                typeof(Triage.Ui.Controller.IHashsetDbSelectionViewModelFactory), typeof(Triage.Ui.Controller.IReviewTriageOptionsViewModelFactory),
                typeof(Triage.Ui.Controller.ITriageProgressDisplayViewModelFactory), typeof(Triage.Ui.Controller.IItemsToExportViewModelFactory),
                typeof(Triage.Ui.Controller.IExportOptionsViewModelFactory), typeof(Triage.Ui.Controller.IProgressDisplayViewModelFactory),
                typeof(EvidenceCenter.ViewDataProvider.Interfaces.IDetailedErrorViewModelFactory),
                typeof(EvidenceCenter.ViewDataProvider.Interfaces.IProgressDisplayDialogHostViewModelFactory),
            })
            {
                Assert.IsAssignableFrom(factory, container.Get(factory));
            }

            // Home leads to the RAM question only for an administrator, else to the source
            // choice; every page's step panel shares the one check made when the module loaded.
            var panels = container.Get<Triage.Ui.Controller.INavigationPanelViewModelFactory>();
            Assert.Same(panels, container.Get<Triage.Ui.Controller.INavigationPanelViewModelFactory>());
            Assert.Equal(EvidenceCenter.Launcher.Helpers.ProcessStartHelper.IsAdministrator(), panels.IsAdministrator);

            // The progress page's RAM capture is made through its factory, each time a new capturer.
            var capturers = container.Get<IRamCapturerFactory>();
            Assert.IsType<RamCapturer>(capturers.Create());
            Assert.NotSame(capturers.Create(), capturers.Create());
        }

        // A case folder with two things the messenger analyzers know: a database file and an app folder.
        private string MakeCaseFolder()
        {
            string folder = Path.Combine(_root, "case");
            Directory.CreateDirectory(Path.Combine(folder, "com.opengarden.firechat"));
            File.WriteAllBytes(Path.Combine(folder, "com.opengarden.firechat", "messages.bin"), new byte[] { 7, 7, 7, 7, 7 });
            File.WriteAllBytes(Path.Combine(folder, "grindr.db"), new byte[] { 1, 2, 3 });
            return folder;
        }

        // What the progress page does: a searcher from the factory, its handlers, a run under the
        // cancellation source, and the result stored on the wizard's options.
        // Hash-set ids, when given, are those the options page selected.
        private TriageOptionsResult Search(string folder, List<IProfileSearchResult> batches, List<long> hashSetIds = null)
        {
            var options = new TriageOptionsResult { SourcesPaths = new[] { folder }, IsHashMatchesSelected = hashSetIds != null, SelectedHashSetIds = hashSetIds };
            ITriageProfileSearcherFactory factory = new ContextFactory(new ConfigurationProvider(_logger));
            ITriageProfileSearcher searcher = factory.CreateProfileSearcher(_logger);
            searcher.AddNewProfileFoundHandler((sender, e) => { lock (batches) batches.AddRange(e.GetProfileSearchResults()); });
            searcher.AddSearchCompletedHandler((sender, e) => options.ProfileSearchResult = e.GetProfileSearchResults());
            ICancellationTokenSource cts = new CallbackCancellationTokenSource();
            cts.Run(async cancelable => searcher.StartProfileSearch(options.GetConfigurationForProfileSearcher(false), cancelable), _logger).Wait();
            Assert.False(searcher.IsWorking());
            return options;
        }

        [Fact]
        public void Search_FoundProfilesFillTheExportTree_AndAnEmptyFolderFindsNone()
        {
            string folder = MakeCaseFolder();
            var batches = new List<IProfileSearchResult>();
            TriageOptionsResult options = Search(folder, batches);

            // The progress page goes on to the items-to-export page when the search found anything.
            ProfileSearchResult result = options.ProfileSearchResult;
            Assert.False(result.IsCanceled());
            Assert.True(result.GetProfileSearchResults().Any());
            Assert.True(result.GetStarted() <= result.GetCompleted());
            // What was reported batch by batch while searching is what the result holds.
            Assert.Equal(batches.Count, result.GetSnapshot().Count);
            List<IProfile> profiles = result.GetSnapshot().Select(entry => entry.Profile).Cast<IProfile>().ToList();
            IProfile grindr = profiles.First(p => p.Path.EndsWith("grindr.db"));
            IProfile firechat = profiles.First(p => p.Path.EndsWith("com.opengarden.firechat"));

            // The items-to-export page's tree: sizes from the exporter, names from the searchers manager.
            IExportSource exporter = new TriageExporter();
            IProfileSearchersManager searchers = ((IProfileSearchersManagerFactory)new LoggerProvider(_logger)).Create();
            Assert.Equal(3, exporter.GetPathSize(grindr.Path));
            Assert.Equal(5, exporter.GetPathSize(firechat.Path));
            Assert.Equal(0, exporter.GetPathSize(Path.Combine(folder, "missing")));
            // The searchers manager names the analyzer of a data type id; an unknown id has none.
            int knownId = AnalyzerFilter.GetFilteredAnalyzers(true).First().Code;
            Assert.False(string.IsNullOrEmpty(searchers.GetSearcherByDataTypeInfoId(knownId).DisplayName));
            Assert.Null(searchers.GetSearcherByDataTypeInfoId(-12345));

            // As the page fills it: a node per kind of history, in it a node per analyzer (each
            // found profile carries the code of the analyzer that found it), then the profiles.
            Guid treeId = Guid.NewGuid();
            var root = new ProfileTreeNodeParentWithSize("All", treeId);
            var leaves = new List<ProfileTreeNodeChildWithSize>();
            foreach (IGrouping<HistoryType, IProfile> byHistory in profiles.GroupByHistoryType())
            {
                var historyNode = new ProfileTreeNodeParentWithSize(byHistory.Key.ToString(), treeId);
                foreach (IGrouping<int, IProfile> byType in byHistory.GroupBy(profile => profile.DataTypeInfoId))
                {
                    ProfileSearcherInfo searcher = searchers.GetSearcherByDataTypeInfoId(byType.Key);
                    var children = byType.Select(profile => new ProfileTreeNodeChildWithSize(profile.Path, treeId, profile, exporter.GetPathSize(profile.Path))).ToList();
                    leaves.AddRange(children);
                    // A profile that names no analyzer (the thumbnails collection) sits directly under its kind.
                    if (searcher == null)
                    {
                        Assert.Equal(0, byType.Key);
                        historyNode.AddNodes(children);
                        continue;
                    }
                    Assert.False(string.IsNullOrEmpty(searcher.DisplayName));
                    var typeNode = new ProfileTreeNodeParentWithSize(searcher.DisplayName, treeId);
                    typeNode.AddNodes(children);
                    historyNode.AddNodes(new[] { typeNode });
                }
                root.AddNodes(new[] { historyNode });
            }
            Assert.True(grindr.DataTypeInfoId > 0 && firechat.DataTypeInfoId > 0);
            Assert.Equal(profiles.Count, leaves.Count);
            // The root's size is the sum of what each found profile takes on disk (a folder: its files).
            long expectedSize = profiles.Sum(p => File.Exists(p.Path) ? new FileInfo(p.Path).Length : !Directory.Exists(p.Path) ? 0 : new DirectoryInfo(p.Path).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length));
            Assert.Equal(expectedSize, root.SizeInBytes);
            // Everything starts checked; unchecking the firechat profiles leaves the rest for export.
            Assert.Equal(profiles.OrderBy(p => p.Path).ThenBy(p => p.DataTypeInfoId), EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export.ProfileTreeNode.CheckedProfiles(new[] { root }).Cast<IProfile>().OrderBy(p => p.Path).ThenBy(p => p.DataTypeInfoId));
            leaves.Where(leaf => leaf.LocalizedName.EndsWith("com.opengarden.firechat")).ToList().ForEach(leaf => leaf.IsChecked = false);
            List<IProfile> selected = EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export.ProfileTreeNode.CheckedProfiles(new[] { root }).Cast<IProfile>().ToList();
            Assert.Contains(grindr, selected);
            Assert.DoesNotContain(firechat, selected);

            // An empty folder: no file is found; only the finders that take any folder (README, 001)
            // report the folder itself.
            string empty = Path.Combine(_root, "empty");
            Directory.CreateDirectory(empty);
            TriageOptionsResult none = Search(empty, new List<IProfileSearchResult>());
            Assert.All(none.ProfileSearchResult.GetSnapshot(), entry => Assert.Equal(empty, ((IProfile)entry.Profile).Path));
            Assert.False(none.ProfileSearchResult.IsCanceled());
        }

        [Fact]
        public void HashSets_SavedOnTheOptionsPage_AreWhatTheSearchMatchesAgainst_AndDeletedWithTheirData()
        {
            byte[] known = System.Text.Encoding.ASCII.GetBytes("a known tool's bytes");
            string list = Path.Combine(_root, "known-tools.txt");
            string md5, otherMd5;
            using (var hasher = System.Security.Cryptography.MD5.Create())
            {
                md5 = Hex(hasher.ComputeHash(known));
                otherMd5 = Hex(hasher.ComputeHash(new byte[] { 1, 2, 3 }));
            }
            File.WriteAllText(list, md5 + Environment.NewLine);

            // The options page: the dialog's database is added as a new row, and moving on stores
            // the page's databases and builds the new one's data from its hash list.
            var allDbs = EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.LoadAllDescriptors().ToList();
            Assert.Empty(allDbs);
            var rows = new System.Collections.ObjectModel.ObservableCollection<EvidenceCenter.Ui.WPF.Model.Hash.HashSetModel>();
            EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.OnNewHashsetDbAdded(
                new EvidenceCenter.ViewDataProvider.Results.HashSetResult(list, "known tools", "", true, HashSetDescriptorType.Alert), allDbs, rows);
            var newDbs = allDbs.Where(db => db.Id <= 0).ToList();
            EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.SaveDbModel(allDbs);
            EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.ProcessNewDescriptors(newDbs);
            long id = allDbs.Single().Id;
            Assert.True(id > 0);

            // The search takes the stored sets whose ids the page selected and looks each file's
            // hashes up in their data.
            IHashSetDescriptor stored = Assert.Single(EvidenceCenter.DataModel.Hash.HashSetDescriptor.GetAllDescriptors(), d => d.Id == id);
            Assert.True(stored.IsSelected);
            Assert.True(KnownHashChecker.IsKnownHash(stored, new FileHashInfo { Md5 = md5.ToUpperInvariant() }, Fennetor.Core.Analyzers.HashAlgorithmType.All));
            Assert.False(KnownHashChecker.IsKnownHash(stored, new FileHashInfo { Md5 = otherMd5 }, Fennetor.Core.Analyzers.HashAlgorithmType.All));
            string data = stored.WelrafenHashSetDbFullPath;
            Assert.True(Directory.Exists(data));

            // The progress page's search over a folder holding that file: it is reported as a
            // hash-set match, named by the set's label, with the hashes the pop-up shows.
            string folder = MakeCaseFolder();
            File.WriteAllBytes(Path.Combine(folder, "tool.exe"), known);
            var batches = new List<IProfileSearchResult>();
            Search(folder, batches, new List<long> { id });
            IFileHashPackIoAndInfoSearchResult match = Assert.Single(batches.OfType<IFileHashPackIoAndInfoSearchResult>());
            Assert.EndsWith("tool.exe", match.GetMatchedProfile().Path);
            Assert.Equal("known tools", match.GetFileHashPackIo().GetFileHashPackName());
            Assert.Equal(md5, match.GetFileHash().Md5, StringComparer.OrdinalIgnoreCase);

            // Deleting the checked row removes the stored set and clears its data.
            rows.Single().Checked = true;
            var toDelete = new List<DbRepackLib.HashsetDescriptor>();
            EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.OnDeleteHashsetDatabase(rows, allDbs, toDelete);
            Assert.Empty(rows);
            Assert.Empty(allDbs);
            EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.DeleteHashSets(toDelete);
            Assert.Empty(EvidenceCenter.Ui.WPF.Model.Hash.HashsetDatabasesViewModelHelper.LoadAllDescriptors());
            Assert.False(Directory.Exists(data));
        }

        [Fact]
        public void Search_StoppedByTheUser_EndsCancelledKeepingWhatWasFound()
        {
            string folder = MakeCaseFolder();
            for (int i = 0; i < 200; i++)
                Directory.CreateDirectory(Path.Combine(folder, "more" + i, "com.opengarden.firechat"));
            // The progress page's Stop: the user confirms and the page cancels its token source
            // while the search runs (here as soon as something is found).
            var options = new TriageOptionsResult { SourcesPaths = new[] { folder } };
            ITriageProfileSearcher searcher = new ContextFactory(new ConfigurationProvider(_logger)).CreateProfileSearcher(_logger);
            ICancellationTokenSource cts = new CallbackCancellationTokenSource();
            bool stopped = false;
            searcher.AddNewProfileFoundHandler((sender, e) => { if (cts.Cancel()) stopped = true; });
            searcher.AddSearchCompletedHandler((sender, e) => options.ProfileSearchResult = e.GetProfileSearchResults());
            cts.Run(async cancelable => searcher.StartProfileSearch(options.GetConfigurationForProfileSearcher(false), cancelable), _logger).Wait();

            Assert.True(stopped);
            // A stopped search shows no completion message; what it found is kept for the export.
            Assert.True(options.ProfileSearchResult.IsCanceled());
            Assert.NotEmpty(options.ProfileSearchResult.GetSnapshot());
            Assert.True(options.ProfileSearchResult.GetSnapshot().Count < 200);
            // Nothing runs any more, so a later Stop has nothing to cancel.
            Assert.False(cts.Cancel());
        }

        [Fact]
        public void Export_CheckedProfilesGoIntoATarWithTheirHashesAndAManifest()
        {
            string folder = MakeCaseFolder();
            // A file two found profiles share: the Dropbox folder profile holds it and it is found as a file too.
            AppServices.FeaturesManager = Part001Tests.ProgramLicence(Fennetor.Core.License.Features.ModuleMobileForensics,
                Fennetor.Core.License.Features.ModuleCloudForensics, Fennetor.Core.License.Features.ModuleComputerForensics);
            Directory.CreateDirectory(Path.Combine(folder, "Dropbox", "alice", "Users"));
            File.WriteAllText(Path.Combine(folder, "Dropbox", "alice", "Users", "notes.txt"), "twenty bytes of text");
            TriageOptionsResult options = Search(folder, new List<IProfileSearchResult>());
            // What the export page hands the exporter: every found profile, as its tree starts all checked.
            List<IProfile> selected = options.ProfileSearchResult.GetSnapshot().Select(entry => entry.Profile).Cast<IProfile>().ToList();
            Assert.Contains(selected, p => p.Path.EndsWith(Path.Combine("Dropbox", "alice", "Users")));
            Assert.Contains(selected, p => p.Path.EndsWith("notes.txt"));
            // A collection (the thumbnails one, which any file joins) is made at the folder of its first file.
            IProfile thumbnails = Assert.Single(selected.OfType<ThumbnailProfile>());
            Assert.True(Directory.Exists(thumbnails.Path));
            string target = Path.Combine(_root, "out", "PC_24-05-17");

            IExportSource exporter = new TriageExporter();
            var progress = new List<int>();
            exporter.SubscribeProgress((operation, percent) => progress.Add(percent));
            DateTime before = DateTime.Now;
            exporter.RunExport(target, selected, options.ProfileSearchResult.ParsedRam, options.ProfileSearchResult.ErrorsDuringParsing,
                new CancelController(new CancellationTokenSource()), _logger);

            // After the archive and its manifest the exporter writes the report (WelrafenFileExportProvider
            // -> ExportUtilities -> FileExportList), whose texts come from WPF resources: under Mono
            // that step fails, so the returned status is not checked here.
            // The archive is named after the date and time, to the millisecond, that the export started.
            string tar = Assert.Single(Directory.GetFiles(target, "T_*.tar"));
            DateTime started = DateTime.ParseExact(Path.GetFileNameWithoutExtension(tar).Substring(2), "yyyy-MM-dd_HH-mm-ss-fff", CultureInfo.InvariantCulture);
            Assert.InRange(started, before.AddMilliseconds(-1), DateTime.Now);
            Assert.Equal(Enumerable.Range(0, selected.Count).Select(i => 100 * i / selected.Count), progress);
            // Every profile's path was found on disk: the archive step logged no missing directory.
            _logger.Flush();
            Assert.DoesNotContain("Could't find directory", File.ReadAllText(Path.Combine(_root, "app.log")));

            // Read back: the database file and the app folder's file, with their bytes.
            var entries = new Dictionary<string, byte[]>();
            using (var input = new ICSharpCode.SharpZipLib.Tar.TarInputStream(File.OpenRead(tar), System.Text.Encoding.UTF8))
            {
                ICSharpCode.SharpZipLib.Tar.TarEntry entry;
                while ((entry = input.GetNextEntry()) != null)
                {
                    if (entry.IsDirectory)
                        continue;
                    var bytes = new MemoryStream();
                    input.CopyEntryContents(bytes);
                    entries[entry.Name.Replace('\\', '/')] = bytes.ToArray();
                }
            }
            Assert.Equal(new byte[] { 1, 2, 3 }, entries.Single(e => e.Key.EndsWith("grindr.db")).Value);
            Assert.Equal(new byte[] { 7, 7, 7, 7, 7 }, entries.Single(e => e.Key.EndsWith("com.opengarden.firechat/messages.bin")).Value);
            Assert.Equal(System.Text.Encoding.ASCII.GetBytes("twenty bytes of text"), entries.Single(e => e.Key.EndsWith("Dropbox/alice/Users/notes.txt")).Value);

            // The manifest beside it keeps the archive's path and its hashes over the written bytes.
            string manifest = Assert.Single(Directory.GetFiles(target, "T_*" + BelkaImageHelper.belkamlExtension));
            string text = File.ReadAllText(manifest);
            byte[] archive = File.ReadAllBytes(tar);
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                Assert.Contains(Hex(md5.ComputeHash(archive)), text, StringComparison.OrdinalIgnoreCase);
                Assert.Contains(Hex(sha1.ComputeHash(archive)), text, StringComparison.OrdinalIgnoreCase);
                Assert.Contains(Hex(sha256.ComputeHash(archive)), text, StringComparison.OrdinalIgnoreCase);
                // Each archived file is listed once, with the hashes of its own bytes (the shared notes file too).
                List<System.Xml.Linq.XElement> listed = System.Xml.Linq.XDocument.Load(manifest).Descendants("WelrafenFile").ToList();
                Assert.Equal(entries.Count, listed.Count);
                Assert.Equal(listed.Count, listed.Select(file => file.Value).Distinct().Count());
                // The collection's files are among them (the ones other profiles hold too, once).
                Assert.All(Directory.GetFiles(thumbnails.Path, "*", SearchOption.AllDirectories), path => Assert.Single(listed, file => Path.GetFullPath(file.Value) == path));
                foreach (System.Xml.Linq.XElement file in listed)
                {
                    byte[] bytes = File.ReadAllBytes(file.Value);
                    Assert.Equal(Hex(md5.ComputeHash(bytes)), (string)file.Attribute("Md5"), StringComparer.OrdinalIgnoreCase);
                    Assert.Equal(Hex(sha1.ComputeHash(bytes)), (string)file.Attribute("Sha1"), StringComparer.OrdinalIgnoreCase);
                    Assert.Equal(Hex(sha256.ComputeHash(bytes)), (string)file.Attribute("Sha256"), StringComparer.OrdinalIgnoreCase);
                }
            }
        }

        [Fact]
        public void Export_StoppedByTheUser_IsAbortedWithNoManifest()
        {
            string folder = MakeCaseFolder();
            IProfile profile = Search(folder, new List<IProfileSearchResult>()).ProfileSearchResult.GetSnapshot()
                .Select(entry => entry.Profile).Cast<IProfile>().First(p => p.Path.EndsWith("grindr.db"));
            string target = Path.Combine(_root, "stopped");
            // The export page's Stop (or the low-disk-space prompt answered Yes) cancels the run.
            var cancelled = new CancellationTokenSource();
            cancelled.Cancel();

            EvidenceCenter.Base.TaskStatus status = new TriageExporter().RunExport(target, new[] { profile }, DateTime.Now, DateTime.Now,
                new CancelController(cancelled), _logger);

            Assert.Equal(EvidenceCenter.Base.TaskStatus.Aborted, status);
            Assert.Single(Directory.GetFiles(target, "T_*.tar"));
            Assert.Empty(Directory.GetFiles(target, "T_*" + BelkaImageHelper.belkamlExtension));
            _logger.Flush();
            Assert.Contains("Export was cancelled by user", File.ReadAllText(Path.Combine(_root, "app.log")));
        }

        [Fact]
        public void ZipExport_ReportGoesIntoTheZipBesideTheFolder_AndAPasswordEncryptsIt()
        {
            string target = Path.Combine(_root, "zipped");
            Directory.CreateDirectory(target);
            var options = new EvidenceCenter.PersistentOptions.Export.ExportOptions(
                new EvidenceCenter.Base.UI.Options.Reports.TargetFormatOptions(EvidenceCenter.Base.UI.Options.Reports.TargetFormatEnum.Html),
                new EvidenceCenter.Base.UI.Options.Reports.TimePeriodOptions(true),
                new EvidenceCenter.Base.UI.Options.Reports.FinishPageOptions(target) { ZipResult = true });
            var status = new TaskStatusAccumulator();
            using (var exporter = new ReportExporter(null, null, status, _logger, options, () => null, null))
            {
                exporter.OpenReportWriter(null, "Files", "", "html", null, "Report info").Write("<html>files</html>");
                exporter.RunReport();
            }

            // The zip is made beside the report folder, which becomes the root inside it.
            string zip = Path.Combine(target, "report_file.zip");
            Assert.False(Directory.Exists(Path.Combine(target, "report")));
            using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry report = archive.GetEntry("Files.html");
                Assert.False(report.IsCrypted);
                using (var reader = new StreamReader(archive.GetInputStream(report)))
                    Assert.Equal("<html>files</html>", reader.ReadToEnd());
            }
            Assert.Equal(EvidenceCenter.Base.TaskStatus.Successful, status.Status);

            // The zip writer with a password: entries are encrypted and read back only with it.
            string root = Path.Combine(_root, "secret-root");
            string secretZip = Path.Combine(_root, "secret.zip");
            File.WriteAllBytes(Path.Combine(_root, "evidence.bin"), new byte[] { 4, 2 });
            using (var writer = new ZipArchiveWriter(secretZip, root, "s3cret"))
            {
                writer.WriteStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("report")), Path.Combine(root, "report", "index.html"), DateTime.Now);
                using (Fennetor.IO.FileInfo file = Fennetor.IO.Model.FileInfoModel.Create(Path.Combine(_root, "evidence.bin")))
                    writer.WriteFile(Path.Combine(root, "Files"), "evidence.bin", file);
            }
            using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(secretZip))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry index = archive.GetEntry("report/index.html");
                Assert.True(index.IsCrypted);
                Assert.ThrowsAny<Exception>(() => archive.GetInputStream(index).ReadByte());
                archive.Password = "s3cret";
                using (var reader = new StreamReader(archive.GetInputStream(index)))
                    Assert.Equal("report", reader.ReadToEnd());
                var copied = new MemoryStream();
                archive.GetInputStream(archive.GetEntry("Files/evidence.bin")).CopyTo(copied);
                Assert.Equal(new byte[] { 4, 2 }, copied.ToArray());
            }
        }

        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));
    }
}
