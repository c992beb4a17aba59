using System.Security.Cryptography;
using System.Text;
using Fennetor.Core.Analyzers;
using Fennetor.IO;
using Fennetor.IO.Archive;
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

    [Fact]
    public void FilesAreWrittenAndReadThroughTheModelsTheConfigurationRegisters() {
        var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p008io-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = folder, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        var configuration = new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new Fennetor.IO.Model.Common.CommonDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null);
        Configuration.InitializeAppDataRootFolder(configuration);
        try {
            var path = System.IO.Path.Combine(folder, "note.txt");
            File.WriteAllText(path, "evidence line");
            Assert.True(File.Exists(path));
            Assert.Equal("evidence line", File.ReadAllText(path));
            // Text is written as UTF-8 with its byte order mark.
            var bytes = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'e' }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
            // Files inside a mounted image are read-only.
            Assert.Throws<System.NotSupportedException>(() => File.WriteAllText(Fennetor.IO.Driver.Interface.Utils.ImageFileSystemPrefix + @"C\note.txt", "x"));
            Assert.Equal(folder, Configuration.AppDataRootDir);
        } finally {
            Configuration.UninitializeAppLayer();
            System.IO.Directory.Delete(folder, true);
        }
    }
}
