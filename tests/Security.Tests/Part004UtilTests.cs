using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EvidenceCenter.Base.TypeConverting;
using Fennetor.Core.Logging;
using Fennetor.IO.Plist;
using Xunit;

public class Part004UtilTests
{
    // A binary property list {"Name": "iPhone", "Count": 3}: five objects, one-byte references.
    static byte[] BinaryPlist()
    {
        var bytes = new List<byte>(Encoding.ASCII.GetBytes("bplist00"));
        bytes.AddRange(new byte[] { 0xD2, 1, 2, 3, 4 });                   // dict, 2 entries   @8
        bytes.Add(0x54); bytes.AddRange(Encoding.ASCII.GetBytes("Name"));    // ascii string     @13
        bytes.Add(0x55); bytes.AddRange(Encoding.ASCII.GetBytes("Count"));   // ascii string     @18
        bytes.Add(0x56); bytes.AddRange(Encoding.ASCII.GetBytes("iPhone"));  // ascii string     @24
        bytes.AddRange(new byte[] { 0x10, 3 });                             // 1-byte integer   @31
        bytes.AddRange(new byte[] { 8, 13, 18, 24, 31 });                   // offset table     @33
        bytes.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 1, 1 });
        bytes.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 0, 5 });              // object count
        bytes.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 });              // root object
        bytes.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 0, 33 });             // table offset
        return bytes.ToArray();
    }

    static string TempFile(byte[] content)
    {
        string path = Path.Combine(Path.GetTempPath(), "p004-" + Guid.NewGuid().ToString("N") + ".plist");
        File.WriteAllBytes(path, content);
        return path;
    }

    // Plist: an iOS backup's Info.plist is read into plain dictionaries, binary or XML alike.
    [Fact]
    public void PlistReaderReadsBinaryAndXmlListsIntoPlainValues()
    {
        string binary = TempFile(BinaryPlist());
        string xml = TempFile(Encoding.UTF8.GetBytes(
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\"><dict>" +
            "<key>Name</key><string>iPad &amp; co</string><key>Sizes</key><array><integer>-2</integer><real>1.5</real><true/></array>" +
            "<key>Date</key><date>2020-05-01T10:20:30Z</date><key>Blob</key><data>AQID</data></dict></plist>"));
        try
        {
            var fromBinary = (IDictionary<string, object>)PlistReader.ReadPlist(binary, new ConsoleLogger2(), PlistType.Binary);
            Assert.Equal("iPhone", fromBinary["Name"]);
            Assert.Equal(3L, fromBinary["Count"]);

            var fromXml = (IDictionary<string, object>)PlistReader.ReadPlist(xml, new ConsoleLogger2(), PlistType.Auto);
            Assert.Equal("iPad & co", fromXml["Name"]);
            Assert.Equal(new object[] { -2L, 1.5, true }, (object[])fromXml["Sizes"]);
            Assert.Equal(new DateTime(2020, 5, 1, 10, 20, 30, DateTimeKind.Utc), fromXml["Date"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, fromXml["Blob"]);

            // A list of the other form than the one asked for is not read.
            Assert.Null(PlistReader.ReadPlist(xml, new ConsoleLogger2(), PlistType.Binary));
            Assert.Null(PlistReader.ReadPlist(binary, new ConsoleLogger2(), PlistType.Xml));
        }
        finally
        {
            File.Delete(binary);
            File.Delete(xml);
        }
    }

    // Keyed archives: CF$UID references become object references that tell their key path and,
    // in binary lists, where they were read from.
    [Fact]
    public void PlistParserKeepsArchiveReferencesWithTheirPlace()
    {
        var archive = (PlistDictionary)PlistParser.Parse(Encoding.UTF8.GetBytes(
            "<plist><dict><key>$top</key><dict><key>root</key><dict><key>CF$UID</key><integer>1</integer></dict></dict>" +
            "<key>$objects</key><array><string>$null</string><string>first</string></array></dict></plist>"));
        var top = (PlistDictionary)archive.Get("$top");
        var root = (IntegerLiteral)top.Get("root");
        Assert.Equal(new byte[] { 1 }, root.GetBytes());
        Assert.Equal("$top/root", ((PlistObject)root).GetKeyPath());
        Assert.Equal("first", ((PlistArray)archive.Get("$objects"))[1].ToString());

        var binary = (PlistDictionary)PlistParser.Parse(BinaryPlist());
        PlistObject count = binary.Get("Count");
        Assert.Equal(31L, count.Source.GetOffset());
        Assert.Equal(2L, count.Source.GetLength());

        // A trailer pointing past the data is refused.
        byte[] broken = BinaryPlist();
        broken[broken.Length - 1] = 200;
        Assert.Throws<FormatException>(() => PlistParser.Parse(broken));
    }

    // Numbers in evidence text: hex values come with or without their "0x".
    [Fact]
    public void NumericHelpersReadHexWithOrWithoutPrefix()
    {
        Assert.True(NumericHelpers.TryParseHexUInt64("0x1F", out ulong withPrefix));
        Assert.Equal(31UL, withPrefix);
        Assert.True(NumericHelpers.TryParseHexInt64("ff", out long without));
        Assert.Equal(255L, without);
        Assert.False(NumericHelpers.TryParseHexInt64(null, out _));
    }

    // The smallest of several values is picked, the first one on a tie.
    [Fact]
    public void MinByWithComparerPicksTheSmallestValue()
    {
        Assert.Equal("b", new[] { "ccc", "b", "aa", "d" }.MinByWithComparer(text => text.Length));
    }

    // Runs of spaces become one space; other text stays as it is.
    [Fact]
    public void StripPatternCollapsesRunsOfSpaces()
    {
        Assert.Equal("an apple", StringHelpers.StripPattern("an   apple"));
    }

    // A 16-byte value read as an IPv6 address: colon-separated groups of four hex digits.
    [Fact]
    public void BinaryValueConverterWritesAnIPv6AddressInColonGroups()
    {
        byte[] address = { 0x20, 0x01, 0x0D, 0xB8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 };
        Assert.Equal("2001:0DB8::0001", BinaryValueConverter.ConvertToString(address, SupportedConverterTypes.IPv6, Endianness.BigEndian));
    }

    // Leading and trailing groups: a zero run at the start still gives "::", an address without
    // a zero group ends with its last group.
    [Fact]
    public void BinaryValueConverterEndsAnIPv6AddressAtItsLastGroup()
    {
        byte[] loopback = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 };
        byte[] full = { 0x20, 0x01, 0x0D, 0xB8, 0x85, 0xA3, 0, 1, 0, 2, 0x8A, 0x2E, 0x03, 0x70, 0x73, 0x34 };
        Assert.Equal("::0001", BinaryValueConverter.ConvertToString(loopback, SupportedConverterTypes.IPv6, Endianness.BigEndian));
        Assert.Equal("2001:0DB8:85A3:0001:0002:8A2E:0370:7334", BinaryValueConverter.ConvertToString(full, SupportedConverterTypes.IPv6, Endianness.BigEndian));
    }

    // Two folders are the same only when their whole paths match, a trailing separator aside;
    // a folder whose name starts with the other's is another folder.
    [Fact]
    public void ArePathsEqualTellsAFolderFromOneWhoseNameItStarts()
    {
        Assert.True(FileUtils.ArePathsEqual("/cases/a/", "/cases/a"));
        Assert.False(FileUtils.ArePathsEqual("/cases/a", "/cases/ab"));
        Assert.False(FileUtils.ArePathsEqual("/cases/ab", "/cases/a/"));
    }
}
