using System.Security.Cryptography;
using System.Text;
using Fennetor.Core.Analyzers;
using Fennetor.IO;
using Fennetor.IO.Archive;
using Fennetor.IO.Cache;
using Xunit;

public class Part008Tests {
    static string Hex(byte[] hash) {
        var builder = new StringBuilder();
        foreach (var b in hash) builder.Append(b.ToString("X2"));
        return builder.ToString();
    }

    static void ReadAll(System.IO.Stream stream) {
        var buffer = new byte[3];
        while (stream.Read(buffer, 0, buffer.Length) > 0) { }
    }

    [Fact]
    public void StreamHashCalculatorHashesWhatTheWrapperReads() {
        var data = Encoding.ASCII.GetBytes("triage export payload");
        using (var wrapper = new InputStreamWrapper(new System.IO.MemoryStream(data)))
        using (var calculator = new StreamHashCalculator(wrapper, HashAlgorithmType.Md5 | HashAlgorithmType.Sha1 | HashAlgorithmType.Sha256)) {
            ReadAll(wrapper);
            var result = calculator.FinalizeAndGetResult();
            Assert.Equal(Hex(MD5.Create().ComputeHash(data)), result.Item1);
            Assert.Equal(Hex(SHA1.Create().ComputeHash(data)), result.Item2);
            Assert.Equal(Hex(SHA256.Create().ComputeHash(data)), result.Item3);
        }
    }

    [Fact]
    public void StreamHashCalculatorLeavesUnrequestedHashesEmpty() {
        var data = Encoding.ASCII.GetBytes("abc");
        using (var wrapper = new InputStreamWrapper(new System.IO.MemoryStream(data)))
        using (var calculator = new StreamHashCalculator(wrapper, HashAlgorithmType.Sha1)) {
            ReadAll(wrapper);
            var result = calculator.FinalizeAndGetResult();
            Assert.Null(result.Item1);
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", result.Item2);
            Assert.Null(result.Item3);
        }
    }

    [Fact]
    public void BigEndianWriterAndReaderRoundTripIntegers() {
        using (var writer = new BinaryWriter(Endian.BigEndian)) {
            writer.Write(0x01020304);
            writer.Write((ushort)0xA0B0);
            writer.Write(-2L);
            var bytes = writer.ToArray();
            Assert.Equal(new byte[] { 1, 2, 3, 4, 0xA0, 0xB0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFE }, bytes);
            using (var reader = new BinaryReader(bytes, Endian.BigEndian)) {
                Assert.Equal(0x01020304, reader.ReadInt32());
                Assert.Equal((ushort)0xA0B0, reader.ReadUInt16());
                Assert.Equal(-2L, reader.ReadInt64());
            }
            using (var little = new BinaryReader(bytes, Endian.LittleEndian))
                Assert.Equal(0x04030201, little.ReadInt32());
        }
    }

    // Registers the program's common IO models the way the start does, rooted in a temp folder.
    static string InitializeModels() {
        var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p008io-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = folder, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new Fennetor.IO.Model.Common.CommonDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
        Configuration.InitializeAppDataRootFolder(configuration);
        return folder;
    }

    static void Release(string folder) {
        Configuration.UninitializeAppLayer();
        System.IO.Directory.Delete(folder, true);
    }

    [Fact]
    public void FilesAreWrittenAndReadThroughTheModelsTheConfigurationRegisters() {
        var folder = InitializeModels();
        try {
            var path = System.IO.Path.Combine(folder, "note.txt");
            File.WriteAllText(path, "evidence line");
            Assert.True(File.Exists(path));
            Assert.Equal("evidence line", File.ReadAllText(path));
            Assert.Equal(folder, Configuration.AppDataRootDir);
            // Text is written as UTF-8 with its byte order mark.
            var bytes = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'e' }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
            // Files inside a mounted image are read-only.
            Assert.Throws<System.NotSupportedException>(() => File.WriteAllText(Fennetor.IO.Driver.Interface.Utils.ImageFileSystemPrefix + @"C\note.txt", "x"));
        } finally {
            Release(folder);
        }
    }

    static byte[] Zip(params string[] names) {
        var memory = new System.IO.MemoryStream();
        using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(memory)) {
            zip.IsStreamOwner = false;
            foreach (var name in names) {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(name));
                var data = Encoding.ASCII.GetBytes("content of " + name);
                zip.Write(data, 0, data.Length);
                zip.CloseEntry();
            }
        }
        return memory.ToArray();
    }

    [Fact]
    public void ZipExtractionKeepsEntriesInsideTheTargetFolder() {
        var folder = InitializeModels();
        try {
            var target = System.IO.Path.Combine(folder, "out");
            System.IO.Directory.CreateDirectory(target);
            using (var zip = new System.IO.MemoryStream(Zip("top.txt", "docs/inner.txt", "../escaped.txt", "docs/../../escaped2.txt")))
                ZipHelper.Extract(zip, target, "", true);

            Assert.Equal("content of top.txt", System.IO.File.ReadAllText(System.IO.Path.Combine(target, "top.txt")));
            Assert.Equal("content of docs/inner.txt", System.IO.File.ReadAllText(System.IO.Path.Combine(target, "docs", "inner.txt")));
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(folder, "escaped.txt")));
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(folder, "escaped2.txt")));
        } finally {
            Release(folder);
        }
    }

    [Fact]
    public void ZipExtractionWithoutRecursionTakesOnlyTopLevelFiles() {
        var folder = InitializeModels();
        try {
            using (var zip = new System.IO.MemoryStream(Zip("top.txt", "docs/inner.txt")))
                ZipHelper.Extract(zip, folder, "", false);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "top.txt")));
            Assert.False(System.IO.Directory.Exists(System.IO.Path.Combine(folder, "docs")));
        } finally {
            Release(folder);
        }
    }

    [Fact]
    public void CreatedTarIsRecognisedByItsSignatureAndHoldsTheFile() {
        var folder = InitializeModels();
        try {
            var source = System.IO.Path.Combine(folder, "report.txt");
            System.IO.File.WriteAllText(source, "tar payload");
            var tarPath = System.IO.Path.Combine(folder, "export.tar");
            using (var output = System.IO.File.Create(tarPath))
            using (var tar = new TarCreator(output, new Fennetor.Core.Logging.BasicLogger(System.IO.Path.Combine(folder, "tar.log"), false)))
                Assert.True(tar.TryAddFile(new System.IO.FileInfo(source), System.Threading.CancellationToken.None, "case/report.txt"));

            Assert.True(ArchiveUtils.IsTar(tarPath));
            using (var input = System.IO.File.OpenRead(tarPath))
            using (var reader = new ICSharpCode.SharpZipLib.Tar.TarInputStream(input, Encoding.UTF8)) {
                var entry = reader.GetNextEntry();
                // Entry names take the program's Windows separator.
                Assert.Equal(@"case\report.txt", entry.Name);
                var content = new System.IO.MemoryStream();
                reader.CopyEntryContents(content);
                Assert.Equal("tar payload", Encoding.ASCII.GetString(content.ToArray()));
            }

            // The signature decides, not the name alone.
            var fake = System.IO.Path.Combine(folder, "fake.tar");
            System.IO.File.WriteAllText(fake, new string('x', 600));
            Assert.False(ArchiveUtils.IsTar(fake));
        } finally {
            Release(folder);
        }
    }

    [Fact]
    public void TarStaysReadableAfterACancelledFile() {
        var folder = InitializeModels();
        try {
            var first = System.IO.Path.Combine(folder, "first.txt");
            var second = System.IO.Path.Combine(folder, "second.txt");
            System.IO.File.WriteAllText(first, "never copied");
            System.IO.File.WriteAllText(second, "copied");
            var tarPath = System.IO.Path.Combine(folder, "export.tar");
            using (var output = System.IO.File.Create(tarPath))
            using (var tar = new TarCreator(output, new Fennetor.Core.Logging.BasicLogger(System.IO.Path.Combine(folder, "tar.log"), false))) {
                Assert.False(tar.TryAddFile(new System.IO.FileInfo(first), new System.Threading.CancellationToken(true), "first.txt"));
                Assert.True(tar.TryAddFile(new System.IO.FileInfo(second), System.Threading.CancellationToken.None, "second.txt"));
            }

            using (var input = System.IO.File.OpenRead(tarPath))
            using (var reader = new ICSharpCode.SharpZipLib.Tar.TarInputStream(input, Encoding.UTF8)) {
                Assert.Equal("first.txt", reader.GetNextEntry().Name);
                Assert.Equal("second.txt", reader.GetNextEntry().Name);
                var content = new System.IO.MemoryStream();
                reader.CopyEntryContents(content);
                Assert.Equal("copied", Encoding.ASCII.GetString(content.ToArray()));
            }
        } finally {
            Release(folder);
        }
    }

    sealed class CacheFolder : IReadOnlySource {
        public CacheFolder(string folder, Fennetor.Core.Logging.IBasicLogger logger) { Name = folder; Description = folder; Logger = logger; }
        public string Name { get; }
        public string Description { get; }
        public Fennetor.Core.Logging.IBasicLogger Logger { get; }
        public bool IsReadOnly => false;
        public System.Collections.Generic.IEnumerable<IDatabaseSession> Sessions() { yield break; }
    }

    [Fact]
    public void FileSystemCacheLinksEveryEntryToAllItsAncestors() {
        var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p008fs-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        var logger = new Fennetor.Core.Logging.BasicLogger(System.IO.Path.Combine(folder, "fs.log"), false);
        try {
            using (var db = new EvidenceCenter.Database.Sqlite.FsDatabaseInstance("fsCache.db", new CacheFolder(folder, logger))) {
                // The cache's tables, as its schema script makes them.
                using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.IO.Path.Combine(folder, "fsCache.db"))) {
                    connection.Open();
                    using (var command = connection.CreateCommand()) {
                        command.CommandText = "CREATE TABLE FileSystemEntryRelations (Id INTEGER PRIMARY KEY, AncestorId INTEGER, DescendantId INTEGER, PathLength INTEGER);" +
                                              "CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);" +
                                              "CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER)";
                        command.ExecuteNonQuery();
                    }
                }

                // root 5 holds folder 10, which holds file 20; 20 is listed twice and is linked once.
                var relations = new[] { new Relation(5, 5), new Relation(10, 5), new Relation(20, 10), new Relation(20, 10) };
                var seen = new System.Collections.Generic.HashSet<ulong>();
                db.RunWithTransaction(tx => FileSystemEntryRelations.CreateRelations(logger, tx, db, relations, seen));

                var links = new System.Collections.Generic.List<string>();
                foreach (var link in db.ModelHelper.EnumerateAll<FileSystemEntryRelations>())
                    links.Add(link.AncestorId + ">" + link.DescendantId + ":" + link.PathLength);
                links.Sort(System.StringComparer.Ordinal);
                Assert.Equal(new[] { "10>10:0", "10>20:1", "20>20:0", "5>10:1", "5>20:2", "5>5:0" }, links);
                Assert.Equal(3, seen.Count);
            }
        } finally {
            System.IO.Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void CachedFileWithoutDuplicateInfoLoadsWithNoDuplicateFlag() {
        var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p008fs-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        var logger = new Fennetor.Core.Logging.BasicLogger(System.IO.Path.Combine(folder, "fs.log"), false);
        try {
            var source = System.IO.Path.Combine(folder, "note.txt");
            System.IO.File.WriteAllText(source, "cached");
            using (var db = new EvidenceCenter.Database.Sqlite.FsDatabaseInstance("fsCache.db", new CacheFolder(folder, logger))) {
                // The tables of the cache's schema script that ships beside the program.
                using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.IO.Path.Combine(folder, "fsCache.db"))) {
                    connection.Open();
                    using (var command = connection.CreateCommand()) {
                        command.CommandText = System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sqlite", "fs", "createFsCacheModel.sql"));
                        command.ExecuteNonQuery();
                    }
                }

                db.RunWithTransaction(tx => FileSystemCacheHelper.InsertItems(tx, db, new[] { new FileInfoDto(new CommonFileInfo(source, 3, 2)) }));

                var loaded = System.Linq.Enumerable.Single(db.ModelHelper.EnumerateAll<FileInfoDto>());
                Assert.Equal("note.txt", loaded.Name);
                // Not checked for duplicates is neither duplicate nor unique.
                Assert.Null(loaded.IsDuplicate);
            }
        } finally {
            System.IO.Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void PathHelpersWorkOnFileNamesAndWildcards() {
        Assert.Equal(".db", Path.GetExtension("image:/12/vol_0/History.db"));
        Assert.Equal("db", Path.GetExtension("History.db", false));
        // A dot in a folder name is not an extension.
        Assert.Equal(string.Empty, Path.GetExtension("image:/12/vol_0/d.x/file"));
        Assert.Equal("a_b_c.txt", Path.CleanupFileName("a\u0001b\u001fc.txt"));
        Assert.Equal(255, Path.CleanupFileName(new string('n', 300)).Length);

        Assert.Matches(Fennetor.IO.Driver.Interface.Utils.TranslatePatternToRegex("*.db"), "History.DB");
        Assert.DoesNotMatch(Fennetor.IO.Driver.Interface.Utils.TranslatePatternToRegex("*.db"), "History.db-wal");
        Assert.True(Fennetor.IO.Driver.Interface.Utils.IsPathVirtual("IMAGE:/12/vol_0"));
        Assert.False(Fennetor.IO.Driver.Interface.Utils.IsPathVirtual("/tmp/image:/x"));
    }

    [Fact]
    public void IsoImageIsRecognisedByItsVolumeDescriptor() {
        var folder = InitializeModels();
        try {
            // ISO 9660 keeps "CD001" after the type byte of the first volume descriptor at 0x8000.
            var iso = System.IO.Path.Combine(folder, "evidence.iso");
            var bytes = new byte[0x8800];
            bytes[0x8000] = 1;
            Encoding.ASCII.GetBytes("CD001").CopyTo(bytes, 0x8001);
            System.IO.File.WriteAllBytes(iso, bytes);
            Assert.True(ArchiveUtils.IsDataSourceArchive(iso));
        } finally {
            Release(folder);
        }
    }

    [Fact]
    public void ZipExtractionReplacesALongerFileOfTheSameName() {
        var folder = InitializeModels();
        try {
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "top.txt"), new string('x', 100));
            using (var zip = new System.IO.MemoryStream(Zip("top.txt")))
                ZipHelper.Extract(zip, folder, "", false);
            Assert.Equal("content of top.txt", System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "top.txt")));
        } finally {
            Release(folder);
        }
    }

    [Fact]
    public void ReaderOverACallersStreamLeavesItOpen() {
        using (var stream = new Fennetor.IO.MemoryStream(new byte[] { 1, 0, 0, 0 })) {
            using (var reader = new BinaryReader(stream))
                Assert.Equal(1, reader.ReadInt32());
            stream.Position = 0;
            Assert.Equal(1, stream.ReadByte());
        }
    }

    [Fact]
    public void WriterOverACallersStreamLeavesItOpen() {
        using (var stream = new Fennetor.IO.MemoryStream()) {
            using (var writer = new BinaryWriter(stream, Endian.BigEndian))
                writer.Write(1);
            stream.Position = 0;
            Assert.Equal(0, stream.ReadByte());
            Assert.Equal(4, stream.Length);
        }
    }

    [Fact]
    public void EncaseImagePartsAreCollectedInAFolderWithBraces() {
        var folder = InitializeModels();
        try {
            var caseFolder = System.IO.Path.Combine(folder, "case {1}");
            System.IO.Directory.CreateDirectory(caseFolder);
            var image = System.IO.Path.Combine(caseFolder, "disk.E01");
            System.IO.File.WriteAllBytes(image, new byte[16]);
            Assert.Equal(new[] { image }, Fennetor.IO.Driver.Interface.Utils.CollectEncaseImageParts(image));
        } finally {
            Release(folder);
        }
    }

    [Fact]
    public void WriteAllTextReplacesALongerFile() {
        var folder = InitializeModels();
        try {
            var path = System.IO.Path.Combine(folder, "note.txt");
            File.WriteAllText(path, "a much longer first line of text");
            File.WriteAllText(path, "short");
            Assert.Equal("short", File.ReadAllText(path));
        } finally {
            Release(folder);
        }
    }
}
