using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class Part001RecordTests
{
    private static readonly Guid MyComputer = new Guid("20d04fe0-3aea-1069-a2d8-08002b30309d");

    // A shell item: its 2-byte size (counting itself), then the class byte and the rest.
    private static byte[] Item(byte classType, params byte[][] parts)
    {
        byte[] body = parts.SelectMany(part => part).ToArray();
        int size = 3 + body.Length;
        return new[] { (byte)size, (byte)(size >> 8), classType }.Concat(body).ToArray();
    }

    private static byte[] U16(int value) => BitConverter.GetBytes((ushort)value);

    private static byte[] U32(uint value) => BitConverter.GetBytes(value);

    private static byte[] Ascii(string text) => Encoding.ASCII.GetBytes(text + "\0");

    private static byte[] Utf16(string text) => Encoding.Unicode.GetBytes(text + "\0");

    private static byte[] Zeros(int count) => new byte[count];

    private static byte[] List(params byte[][] items) => items.SelectMany(item => item).Concat(Zeros(2)).ToArray();

    // FAT date and time as shell items store them: the date in the low 16 bits, the time above.
    private static uint Fat(int year, int month, int day, int hour, int minute, int second)
    {
        uint date = (uint)(((year - 1980) << 9) | (month << 5) | day);
        uint time = (uint)((hour << 11) | (minute << 5) | (second / 2));
        return date | (time << 16);
    }

    // File entry extension block 0xbeef0004, version 9: FAT creation and access times, the NTFS
    // file reference, the long name and, when given, the localized name.
    private static byte[] FileExtension(uint created, uint accessed, string longName, string localizedName)
    {
        byte[] body = new[]
        {
            U32(0xBEEF0004), U32(created), U32(accessed), U16(0x2E), Zeros(2),
            U32(0x1234), U16(0), U16(7), Zeros(8),
            U16(localizedName == null ? 0 : localizedName.Length + 1), Zeros(4), Zeros(4),
            Utf16(longName), localizedName == null ? Zeros(0) : Utf16(localizedName), U16(0)
        }.SelectMany(part => part).ToArray();
        return U16(body.Length + 4).Concat(U16(9)).Concat(body).ToArray();
    }

    private static byte[] RootFolder(Guid folder) => Item(0x1F, new byte[] { 0x50 }, folder.ToByteArray());

    private static byte[] Volume(string drive) => Item(0x2F, Ascii(drive), Zeros(22 - drive.Length - 1));

    private static byte[] Directory(string shortName, uint modified, byte[] extension) =>
        Item(0x31, Zeros(1), U32(0), U32(modified), U16(0x10), Ascii(shortName), Zeros(shortName.Length % 2 == 0 ? 1 : 0), extension);

    // Joined: the program names each item of a shell item list and joins the names into a path.
    [Fact]
    public void ShellItemListReadsAsAPath()
    {
        byte[] list = List(
            RootFolder(MyComputer),
            Volume("C:\\"),
            Directory("USERS", Fat(2015, 5, 14, 22, 9, 8), FileExtension(Fat(2009, 7, 14, 3, 20, 10), Fat(2015, 5, 14, 22, 9, 8), "Users", null)));

        Assert.Equal("My Computer\\C:\\Users", NameDecoder.ReadEntryName(list, 0));

        RecordEntry[] items = RecordEntry.ParseValid(list, 0).ToArray();
        Assert.Equal(new[] { "My Computer", "C:\\", "Users" }, items.Select(item => item.Name).ToArray());
        Assert.Equal(MyComputer, items[0].Guid);
    }

    // A file entry keeps its code-page short name; the extension block gives the long name, the
    // creation time and a localized name, and the item's FAT time is the modification time.
    [Fact]
    public void FileEntryTakesItsNamesAndTimesFromTheExtensionBlock()
    {
        byte[] list = List(Directory("PROGRA~1", Fat(2020, 2, 29, 23, 59, 58),
            FileExtension(Fat(2019, 12, 31, 0, 0, 0), Fat(2020, 1, 1, 12, 30, 0), "Program Files", "Programme")));

        var entry = (FileEntry2)RecordEntry.ParseValid(list, 0).Single();

        Assert.Equal("PROGRA~1", entry.FullName);
        Assert.Equal("Program Files", entry.Name);
        Assert.Equal(new DateTime(2020, 2, 29, 23, 59, 58, DateTimeKind.Utc), entry.ModificationTime);
        Assert.Equal(new DateTime(2019, 12, 31, 0, 0, 0, DateTimeKind.Utc), entry.CreationTime);
        Assert.Equal(new DateTime(2020, 1, 1, 12, 30, 0, DateTimeKind.Utc), entry.AccessTime);
        var extension = (FileRecord)entry.Children.Single();
        Assert.Equal("Programme", extension.Title);
        Assert.Equal(0x1234UL, extension.Identifier);
        Assert.Equal(7, extension.Code);
    }

    // A modified entry's size is its whole 4-byte field, also above 65535; the time and name follow it.
    [Fact]
    public void ModifiedEntryReadsItsWholeFourByteSize()
    {
        byte[] data = new[] { U32(70000), U32(Fat(2021, 6, 1, 8, 0, 0)), U16(0x20), Ascii("big.bin") }.SelectMany(part => part).ToArray();

        var entry = new ModifiedEntry(data, 0);

        Assert.Equal(70000L, entry.Size);
        Assert.Equal(new DateTime(2021, 6, 1, 8, 0, 0, DateTimeKind.Utc), entry.ModificationTime);
        Assert.Equal("big.bin", entry.FullName);
    }

    // Items of class 0 are told apart by their signature; one no reader knows is left out of the
    // list while the items after it are still read.
    [Fact]
    public void ClassZeroItemsAreReadBySignature()
    {
        Guid gameClass = new Guid("d1a7f7e0-d4e9-49e8-bf2c-ceaa01d2e670");
        byte[] gameFolder = Item(0x00, Zeros(1), Encoding.ASCII.GetBytes("GFSI"), gameClass.ToByteArray(), Zeros(8));
        // MTP volume: name, identifier and file system strings (sizes in characters with the
        // end-of-string character) and one 78-byte GUID string.
        string handler = "{11111111-2222-3333-4444-555555555555}";
        byte[] mtpVolume = Item(0x00, Zeros(1), U16(0), U32(0x10312005), Zeros(28),
            U32(6), U32(4), U32(6), U32(1), Utf16("Phone"), Utf16("SID"), Utf16("FAT32"), Utf16(handler), Zeros(4));
        byte[] unknown = Item(0x00, Zeros(1), U16(0), U32(0x0BADF00D), Zeros(4));
        // MTP file entry: modification and creation FILETIMEs, the content type GUID, then the
        // description, name and identifier strings.
        DateTime modified = new DateTime(2021, 6, 1, 8, 0, 0, DateTimeKind.Utc);
        byte[] mtpFile = Item(0x00, Zeros(1), U16(0), U32(0x07192006), Zeros(16),
            BitConverter.GetBytes(modified.ToFileTimeUtc()), BitConverter.GetBytes(modified.AddDays(-1).ToFileTimeUtc()),
            Guid.NewGuid().ToByteArray(), Zeros(4), U32(5), U32(7), U32(3), Utf16("Copy"), Utf16("DCIM.1"), Utf16("o1"));

        RecordEntry[] items = RecordEntry.ParseValid(List(gameFolder, unknown, mtpVolume, Volume("D:\\"), mtpFile), 0).ToArray();

        Assert.Equal(4, RecordEntry.ParseValid(List(gameFolder, unknown, mtpVolume, Volume("D:\\"), Volume("E:\\")), 0).Count());
        Assert.IsType<GuidEntry>(items[0]);
        Assert.Equal(gameClass.ToString(), items[0].Name);
        var volume = Assert.IsType<KeywordEntry>(items[1]);
        Assert.Equal("Phone", volume.Name);
        Assert.Equal("SID", volume.ShortName());
        Assert.Equal("FAT32", ((NamedEntry)volume).Description());
        Assert.Equal(handler, volume.Description().Single());
        Assert.Equal("D:\\", items[2].Name);
        var file = Assert.IsType<TimedEntry>(items[3]);
        Assert.Equal("DCIM.1", file.Name);
        Assert.Equal(modified, file.ModificationTime.Value.ToUniversalTime());
        Assert.Equal(modified.AddDays(-1), file.CreationTime.Value.ToUniversalTime());
    }

    // Network locations are named by their location string, URIs by the URI after their data
    // block, in UTF-16 when flag 0x80 is set.
    [Fact]
    public void LocationAndUriItemsAreNamedByTheirText()
    {
        byte[] share = Item(0xC3, Zeros(1), new byte[] { 0x80 }, Ascii("\\\\server\\share"), Ascii("Team files"));
        byte[] server = Item(0x42, Zeros(1), new byte[] { 0x00 }, Ascii("\\\\server"));
        byte[] asciiUri = Item(0x61, new byte[] { 0x00 }, U16(0), Ascii("ftp://example.org"));
        byte[] unicodeUri = Item(0x61, new byte[] { 0x80 }, U16(4), Zeros(4), Utf16("http://example.org/päth"));

        RecordEntry[] items = RecordEntry.ParseValid(List(server, share, asciiUri, unicodeUri), 0).ToArray();

        Assert.Equal(new[] { "\\\\server", "\\\\server\\share", "ftp://example.org", "http://example.org/päth" }, items.Select(item => item.Name).ToArray());
    }

    // A users' files folder delegate item carries a directory entry of its own, then two GUIDs and
    // the extension block whose long name names it.
    [Fact]
    public void DelegateItemIsNamedFromItsSubItemAndExtensionBlock()
    {
        byte[] subItem = new[] { new byte[] { 0x31, 0x00 }, U32(0), U32(Fat(2015, 5, 14, 22, 9, 8)), U16(0x12), Ascii("AppData"), Zeros(2) }
            .SelectMany(part => part).ToArray();
        byte[] withExtension = Item(0x74, Zeros(1), U16(28), Encoding.ASCII.GetBytes("CFSF"), U16(subItem.Length), subItem,
            new Guid("5e591a74-df96-48d3-8d67-1733bcee28ba").ToByteArray(), Guid.NewGuid().ToByteArray(),
            FileExtension(Fat(2015, 5, 14, 22, 9, 8), Fat(2015, 5, 14, 22, 9, 8), "AppData Roaming", null));
        byte[] withoutExtension = Item(0x74, Zeros(1), U16(28), Encoding.ASCII.GetBytes("CFSF"), U16(subItem.Length), subItem, Zeros(32));

        RecordEntry[] items = RecordEntry.ParseValid(List(withExtension, withoutExtension), 0).ToArray();

        Assert.Equal("AppData Roaming", items[0].Name);
        Assert.Equal(new DateTime(2015, 5, 14, 22, 9, 8, DateTimeKind.Utc), items[0].ModificationTime);
        Assert.Equal("AppData", items[1].Name);
        Assert.Null(items[1].CreationTime);
    }

    // A shell item list read from a stream: a 2-byte length, the list; the stream is put back.
    [Fact]
    public void ListReadFromAStreamLeavesTheStreamWhereAsked()
    {
        byte[] list = List(RootFolder(MyComputer), Volume("C:\\"));
        using (var stream = new MemoryStream(U16(list.Length).Concat(list).Concat(Zeros(10)).ToArray()))
        using (var reader = new BinaryReader(stream))
        {
            string[] names = RecordEntry.ReadFromStream(reader, 5).Select(item => item.Name).ToArray();

            Assert.Equal(new[] { "My Computer", "C:\\" }, names);
            Assert.Equal(5, stream.Position);
        }
    }

    // A custom destinations jump list is told by the footer at its very end.
    [Fact]
    public void JumpListIsRecognisedByItsTrailer()
    {
        byte[] footer = { 0xAB, 0xFB, 0xBF, 0xBA };
        using (var good = new MemoryStream(Zeros(40).Concat(footer).ToArray()))
        using (var moved = new MemoryStream(footer.Concat(Zeros(40)).ToArray()))
        using (var tiny = new MemoryStream(new byte[] { 0xBA }))
        {
            Assert.True(JumpListSearchProfile.HasTrailerSignature(good));
            Assert.False(JumpListSearchProfile.HasTrailerSignature(moved));
            Assert.False(JumpListSearchProfile.HasTrailerSignature(tiny));
        }
    }

    // A SIM card dump: a folder is one when data/data/data is a 15-byte file (here one level
    // down); its serial files under pvt give the card's properties (the telephony database beside
    // them is opened through the program's SQLite reader).
    [Fact]
    public void SimCardDumpGivesItsSerials()
    {
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p001c-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(root);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = root, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new PosixDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        var savedLogger = AppServices.PrimaryStore;
        AppServices.PrimaryStore = new ConsoleLogger();
        try
        {
            string card = System.IO.Path.Combine(root, "card");
            string image = System.IO.Path.Combine(card, "data");
            string Make(params string[] parts) { string path = System.IO.Path.Combine(new[] { image }.Concat(parts).ToArray()); System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path)); return path; }
            System.IO.File.WriteAllBytes(Make("data", "data", "data"), new byte[15]);
            System.IO.File.WriteAllText(Make("pvt", "pvtsrl", "pvtsrl"), "PS-7");
            System.IO.File.WriteAllText(Make("pvt", "srlno", "srlno"), "SN-42");
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Make("pvt", "srlno", "ahrh", "ahrh")))
            {
                connection.Open();
                using (var command = new System.Data.SQLite.SQLiteCommand("CREATE TABLE siminfo (_id INTEGER PRIMARY KEY, icc_id TEXT, number TEXT, imsi TEXT); INSERT INTO siminfo (icc_id, number, imsi) VALUES ('8970101', '+15550100', '310150123')", connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            string other = System.IO.Path.Combine(root, "other");
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(other, "data", "data"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(other, "data", "data", "data"), new byte[16]);

            IReadOnlyDictionary<string, string> properties;
            bool found = SimCardScanner.TryReadFirstValid(new[] { other, card }.Select(path => Fennetor.IO.Model.DirectoryInfoModel.Create(path, 0UL, 0UL)), out properties);

            Assert.True(found);
            Assert.Equal("PS-7", properties[SimCardScanner.PvtSrlKey]);
            Assert.Equal("SN-42", properties[SimCardScanner.SrlNoKey]);
            Assert.False(SimCardScanner.IsValidDirectory(Fennetor.IO.Model.DirectoryInfoModel.Create(other, 0UL, 0UL)));
        }
        finally
        {
            AppServices.PrimaryStore = savedLogger;
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Fennetor.IO.Configuration.UninitializeAppLayer();
            System.IO.Directory.Delete(root, true);
        }
    }

    private sealed class CommentedFolderSearch : FolderSearch
    {
        public string Comments() => GetComments();
    }

    // A folder search keeps its state in the profile's comment: title, source folder, the flag and
    // the item ids, read back in the same order.
    [Fact]
    public void FolderSearchStateRoundTripsThroughTheComment()
    {
        const string comment = "[\"Documents\",\"/case/Users/alice\",\"True\",\"4\",\"7\"]";
        var search = new CommentedFolderSearch();

        search.Report(comment);

        Assert.Equal("Documents", search.Title);
        Assert.Equal("/case/Users/alice", search.GetSourcePath());
        Assert.True(search.GetComment());
        Assert.Equal(new[] { 4, 7 }, ((CommentedProfileBase)search).ItemIds);
        Assert.Equal(comment, search.Comments());

        search.Report("[\"too\",\"short\"]");
        Assert.Equal(string.Empty, search.Title);
        Assert.Equal(string.Empty, search.GetSourcePath());
    }
}
