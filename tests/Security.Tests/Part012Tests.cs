using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Controller.TaskManager;
using Fennetor.Core.Logging;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The case's task pool: a queued task is run by its planner and the pool reports it unfinished
    /// until it is done; a failing task is logged and counted as finished.
    /// </summary>
    public class Part012Tests
    {
        private sealed class Pool : CaseTaskPool
        {
            private readonly bool m_saves;

            public Pool(IBasicLogger logger, bool saves)
                : base(logger, (CaseTaskPool pool, IBasicLogger log) => new TaskExecutionPlanner(pool, log))
            {
                m_saves = saves;
            }

            protected override bool HasHighestPriority(IAnalysisTask task) => false;

            protected override bool SaveTaskToDatabase(IAnalysisTask task, ThreadPriority priority) => m_saves;
        }

        private sealed class Job : IAnalysisTask
        {
            private readonly Action m_body;
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public Job(Action body) { m_body = body; }

            public void Run()
            {
                try { m_body(); } finally { Done.Set(); }
            }

            public Guid Guid { get; } = Guid.NewGuid();
            public string TaskName => "job";
            public string TaskInformation => null;
            public ITaskLogger TaskLogger => null;
            public void add_TaskStarted(TaskStartedArgs value) { }
            public void remove_TaskStarted(TaskStartedArgs value) { }
            public void add_TaskCompleted(TaskCompletedArgs value) { }
            public void remove_TaskCompleted(TaskCompletedArgs value) { }
            public DateTime StartedAt => DateTime.MinValue;
            public DateTime FinishedAt => DateTime.MinValue;
            public EvidenceCenter.Base.TaskStatus TaskStatus => EvidenceCenter.Base.TaskStatus.NotStarted;
            public bool IsFinished() => Done.WaitOne(0);
            public void Schedule() { }
            public System.Threading.Tasks.Task<bool> ProcessUserInput() => System.Threading.Tasks.Task.FromResult(true);
            public int LastProgress => 0;
            public bool CpuLimitRequired => false;
            public TaskKind TaskType => TaskKind.Scan;
            public TaskSubjectKind TaskSubject => default(TaskSubjectKind);
            public TaskSnapshot TaskState => null;
            public TaskSnapshot ParentTaskState => null;
            public void AddChildTask(IAnalysisTask task) { }
            public void ChildTaskStarted(IAnalysisTask childTask) { }
            public void ChildTaskCompleted(IAnalysisTask childTask) { }
            public bool HasChild(IAnalysisTask childTask) => false;
            public IEnumerable<IAnalysisTask> ChildTasks => new IAnalysisTask[0];
            public bool IsTopLevel => true;
            public ManualResetEvent RequestCancel() => null;
            public void ProcessCancel() { }
            public void Dispose() { }
        }

        private static IBasicLogger NewLogger(out string logFile)
        {
            logFile = Path.Combine(Path.GetTempPath(), "part012-" + Guid.NewGuid().ToString("N") + ".log");
            return new BasicLogger(logFile, false);
        }

        private static bool WaitUntilFinished(CaseTaskPool pool)
        {
            for (int i = 0; i < 200 && pool.HasUnfinishedTasks(); i++)
                Thread.Sleep(10);
            return !pool.HasUnfinishedTasks();
        }

        [Fact]
        public void QueuedTask_Runs_AndIsReportedUnfinishedUntilDone()
        {
            var pool = new Pool(NewLogger(out _), true);
            var release = new ManualResetEvent(false);
            var job = new Job(() => release.WaitOne(5000));

            Assert.True(pool.AddTask(job, ThreadPriority.Normal));
            Assert.True(pool.HasUnfinishedTasks());

            release.Set();
            Assert.True(job.Done.WaitOne(5000));
            Assert.True(WaitUntilFinished(pool));
        }

        [Fact]
        public void FailingTask_IsCountedFinished_AndUnsavedTaskIsNotQueued()
        {
            var pool = new Pool(NewLogger(out string logFile), true);
            var failing = new Job(() => throw new InvalidOperationException("boom"));

            Assert.True(pool.AddTask(failing, ThreadPriority.Normal));
            Assert.True(failing.Done.WaitOne(5000));
            Assert.True(WaitUntilFinished(pool));

            var unsaved = new Pool(NewLogger(out _), false);
            var job = new Job(() => { });
            Assert.False(unsaved.AddTask(job, ThreadPriority.Normal));
            Assert.False(unsaved.HasUnfinishedTasks());
            Assert.False(job.Done.WaitOne(100));
        }
    }

    /// <summary>
    /// The PDF report's tables: the rows a table holds, which its page height estimate counts.
    /// </summary>
    public class ReportTableTests
    {
        [Fact]
        public void TableCountsItsRowsAndDropsTheLastOnesWhenMovedToANewPage()
        {
            var table = new SampleRecord();
            Entry first = table.Entries.Add();
            table.Entries.Add();
            table.Entries.Add();
            Assert.Equal(3, table.Entries.Count);
            Assert.Equal(30, table.Score());

            // The rows that overflow the page are taken off the end before they are written again.
            table.Entries.Resize(1);
            Assert.Same(first, Assert.Single(table.Entries));
        }
    }

    /// <summary>
    /// The report template: each part holds its own lines only.
    /// </summary>
    public class TemplateRendererTests
    {
        [Fact]
        public void PartHoldsOnlyItsOwnLines()
        {
            string path = Path.Combine(Path.GetTempPath(), "p012tpl-" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(path, "<!-- START_PART Head -->\nhead\n<!-- END_PART Head -->\nbetween\n<!-- START_PART Body -->\nbody {x}\n<!-- END_PART Body -->\n");
            try
            {
                string body = new TemplateRenderer(path).Render(null, "Body", new[] { Tuple.Create("{x}", "1") }).ToString();
                Assert.Contains("body 1", body);
                Assert.DoesNotContain("head", body);
                Assert.DoesNotContain("between", body);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }

    /// <summary>
    /// The triage disk model names a folder's device by the folder's root alone, with no properties.
    /// </summary>
    public class WindowsDiskModelTests
    {
        [Fact]
        public void DetectedDeviceIsThePathRootWithNoProperties()
        {
            string file = Path.Combine(Path.GetTempPath(), "a", "b.bin");
            Fennetor.Core.DataModel.Disk.IDiskInformation information = new WindowsDiskModel().DetectDeviceInformation(file);
            Assert.Equal(Path.GetPathRoot(file), information.DisplayName);
            Assert.Empty(information.Properties);
        }
    }
    /// <summary>
    /// The export's pieces that run on the program's file layer: the report logo copied beside the
    /// report, and the snapshot that the export takes of each archived file.
    /// </summary>
    public class ExportFileTests
    {
        // Registers the program's common IO models the way the start does, rooted in a temp folder.
        private static string InitializeModels()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p012io-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = folder, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
            var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
                new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
                new Fennetor.IO.Model.Common.CommonFileStreamModel(), new Fennetor.IO.Model.Common.CommonDirectoryInfoModel(),
                new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
            Fennetor.IO.Configuration.InitializeAppDataRootFolder(configuration);
            return folder;
        }

        private static void Release(string folder)
        {
            Fennetor.IO.Configuration.UninitializeAppLayer();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ReportLogoIsCopiedIntoTheMediaFolderOnceAndNoLogoGivesNone()
        {
            string folder = InitializeModels();
            try
            {
                string logo = Path.Combine(folder, "brand.png");
                File.WriteAllBytes(logo, new byte[] { 1, 2, 3 });
                string report = Path.Combine(folder, "report");
                var style = new EvidenceCenter.PersistentOptions.Export.StyleOptions(false) { LogoPath = logo };

                string copied = LogoExporter.CopyLogoTo(style, report, "media");
                Assert.Equal(Path.Combine(report, "media", "brand.png"), copied);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(copied));

                // A copy already there is kept, not overwritten.
                File.WriteAllBytes(logo, new byte[] { 9 });
                Assert.Equal(copied, LogoExporter.CopyLogoTo(style, report, "media"));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(copied));

                // No logo wanted: nothing is resolved or copied; no custom path: the program's own.
                Assert.Equal(string.Empty, LogoExporter.CopyLogoTo(new EvidenceCenter.PersistentOptions.Export.StyleOptions(false) { NoLogo = true, LogoPath = logo }, report, "other"));
                Assert.False(Directory.Exists(Path.Combine(report, "other")));
                Assert.Equal(Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, "t_logo.png"), LogoExporter.ResolveLogoPath(new EvidenceCenter.PersistentOptions.Export.StyleOptions(false) { LogoPath = " " }));
            }
            finally
            {
                Release(folder);
            }
        }

        [Fact]
        public void ReportFilesGetUniqueNamesAndTheIndexListsThemUnderTheirGroup()
        {
            string folder = InitializeModels();
            try
            {
                var options = new EvidenceCenter.PersistentOptions.Export.ExportOptions(
                    new EvidenceCenter.Base.UI.Options.Reports.TargetFormatOptions(EvidenceCenter.Base.UI.Options.Reports.TargetFormatEnum.Html),
                    new EvidenceCenter.Base.UI.Options.Reports.TimePeriodOptions(true),
                    new EvidenceCenter.Base.UI.Options.Reports.FinishPageOptions(folder));
                var status = new TaskStatusAccumulator();
                List<ReportExporter.ReportItem> items;
                string first, second;
                using (var exporter = new ReportExporter(null, null, status, null, options, () => null, null))
                {
                    exporter.OpenReportWriter(null, "Files", "", "html", null, "Report info").Write("one");
                    first = exporter.PathSegments.Last();
                    exporter.OpenReportWriter(null, "Files", "", "html", null, "Report info").Write("two");
                    second = exporter.PathSegments.Last();
                    items = exporter.GetItems().ToList();
                }

                // The report goes into a "report" folder; a second file of the same name is numbered.
                Assert.Equal(Path.Combine(folder, "report", "Files.html"), first);
                Assert.Equal(Path.Combine(folder, "report", "Files(1).html"), second);
                Assert.Equal("one", File.ReadAllText(first));
                Assert.Equal("two", File.ReadAllText(second));
                // Both files are one index item: their title, their path, the group they are listed under.
                var rows = Assert.Single(items).Rows;
                Assert.Equal(Tuple.Create("Files", first, "Report info"), rows[0]);
                Assert.Equal(Tuple.Create("Files", second, "Report info"), rows[1]);
                Assert.Equal(EvidenceCenter.Base.TaskStatus.Successful, status.Status);
            }
            finally
            {
                Release(folder);
            }
        }

        [Fact]
        public void ArchivedFileSnapshotKeepsPathSizeAndTimes()
        {
            string folder = InitializeModels();
            try
            {
                string path = Path.Combine(folder, "evidence.bin");
                File.WriteAllBytes(path, new byte[1234]);
                DateTime written = new DateTime(2024, 3, 5, 10, 30, 0, DateTimeKind.Utc);
                File.SetLastWriteTimeUtc(path, written);
                Guid backupId = Guid.NewGuid();

                Triage.DataExport.TriageFile snapshot;
                using (Fennetor.IO.FileInfo info = Fennetor.IO.Model.FileInfoModel.Create(path, 0uL, 0uL))
                {
                    snapshot = new Triage.DataExport.TriageFile(info, backupId);
                }

                Assert.Equal(path, snapshot.FilePath);
                Assert.Equal(backupId, snapshot.BackupId);
                Assert.Equal(1234, snapshot.Size);
                Assert.Equal(written, snapshot.LastWriteTimeUtc);
                Assert.Equal(written.ToLocalTime(), snapshot.LastWriteTime);
            }
            finally
            {
                Release(folder);
            }
        }
    }
    /// <summary>
    /// Where the export starts its report files: the sections that a report session asks at each
    /// row whether a new file begins, and what they name it.
    /// </summary>
    public class ReportSectionTests
    {
        private sealed class Entity : IExportableEntity
        {
            public Entity(string header) { HeaderText = header; }
            public string HeaderText { get; }
            public EvidenceCenter.Forms.MainForm.ItemListColumnsBase GridViewColumns => null;
            public IEnumerable<object> AllDetailItems => new object[0];
            public int GetDetailItemsCount() => 0;
            public int GetMaxItemId() => 0;
            public IReadOnlyList<object> GetNextItems(int fromIndex, DataGridSortOrder order, int rowsOnPage, int maxId = int.MaxValue) => new object[0];
            public IComparer<object> CreateComparer(DataGridSortOrder order) => null;
            public string SettingsContainerName => HeaderText;
            public string ColumnsSetDisplayName => HeaderText;
            public object SerializationInfo { get; set; }
            public string DisplayName => HeaderText;
        }

        private sealed class Files : IReportPartWriter
        {
            public readonly List<string> Opened = new List<string>();
            public readonly List<ITable> Tables = new List<ITable>();

            public void WriteExport(IReadOnlyCollection<string> columns, string folder, string name, string title, ITable table, string description = null)
            {
                Opened.Add(folder + "|" + name + "|" + title + "|" + (columns == null ? "" : string.Join("/", columns)));
                Tables.Add(table);
            }
        }

        // Feeds the rows to the section as a session does: a file is opened whenever it advances.
        private static void Feed(ReportPart section, IEnumerable<ExportItemList> rows, Files files)
        {
            foreach (ExportItemList row in rows)
            {
                if (section.Advance(row))
                {
                    section.Write(row, files);
                }
            }
        }

        [Fact]
        public void EachEntityGetsItsOwnFileNamedAfterItAndTheGroupTableOnce()
        {
            var first = new Entity("Found files");
            var second = new Entity("Browsers");
            var groupTable = new Entity("Triage report");
            var rows = new List<ExportItemList>
            {
                new ExportItemList { Entity = first, IsLocked = true, IsVisible = true, Table = groupTable, Aliases = new[] { "disk" } },
                new ExportItemList { Entity = first, Table = groupTable },
                new ExportItemList { Entity = second, IsLocked = true, Table = groupTable },
            };
            var files = new Files();
            Feed(new HeaderedSection(), rows, files);

            Assert.Equal(new[] { "Found files||Found files|disk", "Browsers||Browsers|" }, files.Opened);
            // The group's table goes with the first file only, where the session shows it.
            Assert.Same(groupTable, files.Tables[0]);
            Assert.Null(files.Tables[1]);
        }

        [Fact]
        public void TitledSectionOpensOneFileAndAWriteThatWasNotAskedForFails()
        {
            var titled = new TitledSection("Target", "Report info");
            var files = new Files();
            Feed(titled, new[] { new ExportItemList { IsLocked = true }, new ExportItemList { IsLocked = true } }, files);
            Assert.Equal(new[] { "Target||Report info|" }, files.Opened);

            Assert.Throws<InvalidOperationException>(() => titled.Write(new ExportItemList(), files));
            titled.Prepare();
            titled.Write(new ExportItemList(), files);
            Assert.Equal(2, files.Opened.Count);
        }
    }
}
