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
}
