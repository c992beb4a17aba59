using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElsaTia;
using EvidenceCenter.Base.Acquisition;
using OpenMcdf;
using Xunit;

public class Part004ATests {
    // An OLE compound file with one stream at the root and one in a sub-storage, as office
    // documents carry them.
    static MemoryStream CompoundFile() {
        var data = new MemoryStream();
        using (RootStorage root = RootStorage.Create(data, OpenMcdf.Version.V3, StorageModeFlags.LeaveOpen)) {
            using (CfbStream stream = root.CreateStream("WordDocument"))
                stream.Write(Encoding.ASCII.GetBytes("doc"), 0, 3);
            Storage pool = root.CreateStorage("ObjectPool");
            using (CfbStream inner = pool.CreateStream("Contents"))
                inner.Write(new byte[] { 1, 2 }, 0, 2);
        }
        data.Position = 0;
        return data;
    }

    // Utilities / file types: the compound-file reader the type detector opens documents with.
    [Fact]
    public void CompoundFileReaderListsTheStreamsOfEveryStorage() {
        using (MemoryStream data = CompoundFile())
        using (var reader = new CompoundFileReader(data)) {
            Assert.NotNull(reader.RootStorage);
            var streams = reader.GetAllStreams();
            Assert.Equal(2, streams.Count);
            Assert.Equal(new long[] { 2, 3 }, streams.Select(s => s.Length).OrderBy(l => l));
        }
    }

    [Fact]
    public void CompoundFileReaderFindsARootStreamByNameOnly() {
        using (MemoryStream data = CompoundFile())
        using (var reader = new CompoundFileReader(data)) {
            Assert.True(reader.TryGetStream2("WordDocument", out CfbStream found));
            var text = new byte[3];
            found.Read(text, 0, 3);
            Assert.Equal("doc", Encoding.ASCII.GetString(text));
            // A stream inside a sub-storage is not a root stream.
            Assert.False(reader.TryGetStream2("Contents", out _));
        }
    }

    [Fact]
    public void CompoundFileReaderLeftEmptyByDataThatIsNoCompoundFile() {
        var data = new MemoryStream(Enumerable.Repeat((byte)0x41, 4096).ToArray());
        using (var reader = new CompoundFileReader(data)) {
            Assert.Null(reader.RootStorage);
            Assert.Null(reader.GetAllStreams());
        }
    }

    [Fact]
    public void CompoundFileReaderLeavesTheCallersStreamOpenUnlessAskedForTheCache() {
        MemoryStream data = CompoundFile();
        new CompoundFileReader(data).Dispose();
        Assert.True(data.CanRead);

        MemoryStream cached = CompoundFile();
        new CompoundFileReader(cached, usePersistentCache: true).Dispose();
        Assert.False(cached.CanRead);
    }

    // Export of a file's content: the reader copies from its stream's current position, the
    // writer copies a source into its stream with the buffer size set on it.
    [Fact]
    public async Task ContentStreamsCopyFromTheCurrentPosition() {
        var source = new MemoryStream(Encoding.ASCII.GetBytes("header:body"));
        source.Position = 7;
        var copy = new MemoryStream();
        await new ContentStreamReader(source).WriteAsync(copy, CancellationToken.None);
        Assert.Equal("body", Encoding.ASCII.GetString(copy.ToArray()));

        var target = new MemoryStream();
        var writer = new ContentStreamWriter(target);
        writer.SetBufferSize(2);
        await writer.ExportAsync(new MemoryStream(Encoding.ASCII.GetBytes("abcde")), CancellationToken.None);
        Assert.Equal("abcde", Encoding.ASCII.GetString(target.ToArray()));
    }

    static string TempFolder() {
        string dir = Path.Combine(Path.GetTempPath(), "p4a-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // Acquisition: the image manifest written beside an acquired backup keeps its paths relative
    // to its folder and gets them back as full paths when loaded.
    [Fact]
    public void AcquisitionManifestStoresPathsRelativeToItsFolder() {
        string dir = TempFolder();
        try {
            var backup = new Backup { Type = BackupType.ADB, Path = Path.Combine(dir, "phone.ab") };
            var image = new WelrafenImage(backup) { Type = WelrafenImageType.AndroidAb };
            image.Images.Add(new WelrafenFile(Path.Combine(dir, "Images", "a.jpg")));

            string manifest = ImageSerializer.SaveImage(image, dir, "phone" + BelkaImageHelper.belkamlExtension);

            string xml = File.ReadAllText(manifest);
            Assert.Contains(">phone.ab<", xml);
            Assert.DoesNotContain(dir, xml);

            WelrafenImage loaded = ImageSerializer.LoadImage(manifest);
            Assert.Equal(WelrafenImageType.AndroidAb, loaded.Type);
            Assert.Equal(Path.Combine(dir, "phone.ab"), loaded.Backups.Single().Path);
            Assert.Equal(Path.Combine(dir, "Images", "a.jpg"), loaded.Images.Single().FilePath);
        } finally {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void AcquisitionManifestLeavesFilesInsideABackupAsTheyAre() {
        string dir = TempFolder();
        try {
            var backup = new Backup { Type = BackupType.ADB, Path = Path.Combine(dir, "phone.ab") };
            var image = new WelrafenImage(backup);
            // A file kept inside the backup is named by its path in the backup, not on disk.
            image.Documents.Add(new WelrafenFile("/data/media/0/doc.pdf", backup.Id));

            WelrafenImage loaded = ImageSerializer.LoadImage(ImageSerializer.SaveImage(image, dir, "m" + BelkaImageHelper.belkamlExtension));
            Assert.Equal("/data/media/0/doc.pdf", loaded.Documents.Single().FilePath);
            Assert.Equal(backup.Id, loaded.Documents.Single().BackupId);
        } finally {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void MergedManifestsKeepEveryBackupTheEarliestTimeAndOneTypeOrCombined() {
        var older = new WelrafenImage(new Backup { Path = "a" }) { Type = WelrafenImageType.AndroidAb, CreatedAt = new DateTime(2020, 1, 1) };
        var newer = new WelrafenImage(new Backup { Path = "b" }) { Type = WelrafenImageType.AndroidAb, CreatedAt = new DateTime(2021, 1, 1) };

        WelrafenImage same = ImageSerializer.MergeImages(new[] { newer, older });
        Assert.Equal(new[] { "b", "a" }, same.Backups.Select(b => b.Path));
        Assert.Equal(new DateTime(2020, 1, 1), same.CreatedAt);
        Assert.Equal(WelrafenImageType.AndroidAb, same.Type);

        newer.Type = WelrafenImageType.IOsPhysical;
        Assert.Equal(WelrafenImageType.Combined, ImageSerializer.MergeImages(new[] { older, newer }).Type);
        Assert.Empty(ImageSerializer.MergeImages(new WelrafenImage[0]).Backups);
    }

    // Background tasks: a job started through the task manager runs its work on its own thread and
    // hands the work's result to the completion callback and to the waiters.
    [Fact]
    public void BackgroundJobHandsItsResultToTheCallbackAndTheWaiters() {
        TaskInfo seen = null;
        var signal = new ManualResetEventSlim();
        BackgroundJob job = TaskManager.Instance.StartTask(new ExportSettings(context => 6 * 7), "answer",
            info => { seen = info; signal.Set(); }, userInterruptable: true);

        TaskInfo done = job.WaitForStatus();
        Assert.True(signal.Wait(10000));
        Assert.Equal(42, done.Payload);
        Assert.Same(job, seen.Source);
        Assert.Equal(42, seen.Payload);
        Assert.False(TaskManager.Instance.HasActiveTasks);
    }

    // A job the user cannot interrupt runs all the same.
    [Fact]
    public void ABackgroundJobThatCannotBeInterruptedRunsToo() {
        BackgroundJob job = TaskManager.Instance.StartTask(new ExportSettings(context => 6 * 7), "answer", null, userInterruptable: false);

        Assert.True(job.GetDoneHandle().WaitOne(10000));
        Assert.Equal(42, job.WaitForStatus().Payload);
    }

    // Debounced events: a notification that arrives while the handler is still running is raised
    // once that run ends, with its own arguments.
    [Fact]
    public void ADebouncedEventRaisesANotificationMadeWhileItsHandlerRuns() {
        ITaskScheduler saved = AppServices.Catalog;
        AppServices.Catalog = CaseTaskManager.Instance;
        try {
            var seen = new System.Collections.Concurrent.BlockingCollection<int>();
            using (var entered = new ManualResetEventSlim())
            using (var release = new ManualResetEventSlim()) {
                var debounced = new DebouncedEvent<int>(10);
                debounced.AddHandler((sender, value) => { seen.Add(value); entered.Set(); release.Wait(); });

                debounced.Notify(this, 1);
                Assert.True(entered.Wait(5000));
                debounced.Notify(this, 2);
                release.Set();

                Assert.True(seen.TryTake(out int first, 5000));
                Assert.True(seen.TryTake(out int second, 5000));
                Assert.Equal(new[] { 1, 2 }, new[] { first, second });
            }
        } finally {
            AppServices.Catalog = saved;
        }
    }

    // List helpers: the distinct items of several sequences read the same on every enumeration.
    [Fact]
    public void IntersectSetsGivesTheSameItemsEachTimeItIsRead() {
        var items = new[] { new[] { 1, 2 }, new[] { 2, 3 } }.IntersectSets();
        Assert.Equal(new[] { 1, 2, 3 }, items.ToArray());
        Assert.Equal(new[] { 1, 2, 3 }, items.ToArray());
    }
}
