using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.UI.Options.Acquisition;
using Xunit;

public class Part004SearchTests {
    // Utilities: a DOS date/time pair (FAT, ZIP) decodes to UTC; the DOS epoch and impossible days
    // give the default time.
    [Fact]
    public void DosDateTimeDecodesPackedFieldsAndRejectsEpochAndImpossibleDays() {
        // 2019-07-15 13:45:30: date = (39 << 9) | (7 << 5) | 15, time = (13 << 11) | (45 << 5) | 15
        var stamp = new DosDateTime((39 << 9) | (7 << 5) | 15, (13 << 11) | (45 << 5) | 15);
        Assert.Equal(new DateTime(2019, 7, 15, 13, 45, 30, DateTimeKind.Utc), stamp.GetTimestamp());

        Assert.Equal(DateParser.DefaultValue(), new DosDateTime((0 << 9) | (1 << 5) | 1, 0).GetTimestamp());
        Assert.Equal(DateParser.DefaultValue(), new DosDateTime((40 << 9) | (2 << 5) | 30, 0).GetTimestamp());
        Assert.Equal(stamp, new DosDateTime((39 << 9) | (7 << 5) | 15, (13 << 11) | (45 << 5) | 15));
    }

    // Utilities: a FILETIME in its two 32-bit halves or as hex text gives the same UTC instant,
    // to the millisecond, and is one key in a set; times before 1970 fall back to the unix epoch.
    [Fact]
    public void FileTimeHalvesAndHexTextGiveTheSameUtcInstant() {
        long ticks = new DateTime(2021, 3, 4, 5, 6, 7, 890, DateTimeKind.Utc).ToFileTimeUtc();
        var fromHalves = new FileTime(ticks & 0xFFFFFFFFL, ticks >> 32);
        Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7, 890, DateTimeKind.Utc), fromHalves.GetTimestamp());
        Assert.Equal(890L, fromHalves.Milliseconds());
        Assert.Equal(fromHalves, FileTime.ParseHex(ticks.ToString("X")));
        Assert.Single(new HashSet<FileTime> { fromHalves, FileTime.ParseHex(ticks.ToString("X")) });

        long old = new DateTime(1960, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToFileTimeUtc();
        Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), new FileTime(old & 0xFFFFFFFFL, old >> 32).GetTimestamp());
    }

    // Utilities: FILETIME bytes read little-endian from a buffer at an offset; short buffers
    // give the default time.
    [Fact]
    public void DateParserReadsLittleEndianFileTimeBytesAtAnOffset() {
        DateTime when = new DateTime(2018, 12, 31, 23, 59, 58, DateTimeKind.Utc);
        byte[] buffer = new byte[11];
        BitConverter.GetBytes(when.ToFileTimeUtc()).CopyTo(buffer, 3);

        Assert.Equal(when, DateParser.FromByteArray(buffer, 3, true));
        Assert.Equal(DateParser.DefaultValue(), DateParser.FromByteArray(buffer, 4, true));
        Assert.Equal(DateParser.DefaultValue(), DateParser.FromByteArray(null));
    }

    // Options: the imager's options go to XML and come back the way the program stores them;
    // text that is no options gives the fallback.
    [Fact]
    public void ImagerOptionsRoundTripThroughXmlAndUnreadableTextGivesTheFallback() {
        var options = new DiskImagerProcessOptions(true) {
            SourceDrive = @"\\.\PhysicalDrive1", IsPhysical = true, DestinationImageFilePath = @"D:\img\disk1.E01",
            SplitOutput = true, SplitPartSizeBytes = 4096L
        };
        string xml = SerializationHelper.SerializeToXml(options);

        var back = SerializationHelper.LoadWithFallback(xml, () => new DiskImagerProcessOptions());
        Assert.Equal(@"\\.\PhysicalDrive1", back.SourceDrive);
        Assert.True(back.IsPhysical && back.SplitOutput && back.IsDefault);
        Assert.Equal(@"D:\img\disk1.E01", back.DestinationImageFilePath);
        Assert.Equal(4096L, back.SplitPartSizeBytes);

        var fallback = SerializationHelper.LoadWithFallback("<NotOptions/>", () => new DiskImagerProcessOptions());
        Assert.Equal(2147483648L, fallback.SplitPartSizeBytes);
        Assert.Null(fallback.SourceDrive);
    }

    // Options: the program's options saver keeps each set as an XML file named after its type in
    // the Options folder of the application data root; a set stored by another version is not taken.
    [Fact]
    public void OptionsSaverStoresASetAsXmlAndRefusesAStaleVersion() {
        WithIoLayer(folder => {
            var saver = new Base.Ui.WPF.OptionsSaver();
            saver.StoreContainerOptions(new DiskImagerProcessOptions { SourceDrive = "/dev/sdb", HashAndVerifyOutput = true, SplitPartSizeBytes = 650L * 1024 * 1024 });

            var loaded = saver.LoadOptions<DiskImagerProcessOptions>(false);
            Assert.Equal("/dev/sdb", loaded.SourceDrive);
            Assert.True(loaded.HashAndVerifyOutput);
            Assert.Equal(650L * 1024 * 1024, loaded.SplitPartSizeBytes);

            string file = System.IO.Directory.GetFiles(System.IO.Path.Combine(folder, AppPaths.OptionsFolderName)).Single();
            System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("<Version>0</Version>", "<Version>3</Version>"));
            Assert.Null(saver.LoadOptions<DiskImagerProcessOptions>(false));
            Assert.Null(saver.LoadOptions<EvidenceCenter.Options.Acquisition.TableauImagerOptions>(false));
        });
    }

    sealed class Holder : IDataSourceHolder {
        public SignatureScanner Source { get; set; }
    }

    sealed class Found : IItemVisitor {
        public readonly List<ByteRange> Ranges = new List<ByteRange>();
        public void Visit(ByteRange range) => Ranges.Add(range);
    }

    // Carving: the scan task reads the source once through the carve session; the carver pairs each
    // header with the next footer and reports the ranges shorter than its limit.
    [Fact]
    public void ScanTaskCarvesHeaderToFooterRangesWithinTheLimit() {
        byte[] data = new byte[100];
        new byte[] { 0xFF, 0xD8, 0xFF }.CopyTo(data, 10);
        new byte[] { 0xFF, 0xD9 }.CopyTo(data, 30);
        new byte[] { 0xFF, 0xD8, 0xFF }.CopyTo(data, 50);   // its footer lies past the 40-byte limit
        new byte[] { 0xFF, 0xD9 }.CopyTo(data, 95);
        var carver = new PatternCarver(new[] { new byte[] { 0xFF, 0xD8, 0xFF } }, new byte[] { 0xFF, 0xD9 }, 40, PatternCarver.CarvingMode.Fixed);
        var found = new Found();
        var task = new ProfileScanTask(found, new Fennetor.IO.MemoryByteProvider(data));

        task.ScanProfiles(new[] { new Holder { Source = carver } }, new ConsoleLogger2());

        ByteRange range = Assert.Single(found.Ranges);
        Assert.Same(carver, range.Parent);
        Assert.Equal(10L, range.Offset);
        Assert.Equal(22L, range.Length);
        Assert.NotEqual(EvidenceCenter.Base.TaskStatus.Failure, task.Status);
    }

    // Carving without a fixed footer signature: the carver waits in the sliding window until the
    // bytes after a header have been read, in the next chunk too, then cuts at the first footer.
    [Fact]
    public void CustomCarvingFindsTheFooterInTheWindowAcrossReadChunks() {
        byte[] data = new byte[ByteProviderReader.ChunkSize + 4096];
        int header = ByteProviderReader.ChunkSize - 52;                 // the footer lies in the second chunk
        System.Text.Encoding.ASCII.GetBytes("%PDF").CopyTo(data, header);
        System.Text.Encoding.ASCII.GetBytes("%%EOF").CopyTo(data, header + 100);
        System.Text.Encoding.ASCII.GetBytes("%PDF").CopyTo(data, data.Length - 40);   // no footer before the end
        var carver = new PatternCarver(new[] { "%PDF" }, "%%EOF", 1000, PatternCarver.CarvingMode.Custom);
        var found = new Found();

        new ProfileScanTask(found, new Fennetor.IO.MemoryByteProvider(data)).ScanProfiles(new[] { new Holder { Source = carver } }, new ConsoleLogger2());

        ByteRange range = Assert.Single(found.Ranges);
        Assert.Equal((long)header, range.Offset);
        Assert.Equal(105L, range.Length);
    }

    // Search: the registry's searches (word-list ones read from the Search folder) take the
    // candidates the indexer's lexer cuts from a text: each token goes to the searches its type
    // names, the first that takes it wins, active ones only when their check passes.
    [Fact]
    public void RegistrySearchesTakeTheLexersCandidatesWhenTheirChecksPass() {
        WithIoLayer(folder => SearchOverText());
    }

    // The program's IO layer, set up the way the start does (the word lists are read through it),
    // rooted in a temp folder.
    static void WithIoLayer(Action<string> body) {
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p004srch-" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = folder, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model" };
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
            new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileStreamModel(), new Fennetor.IO.Model.Common.CommonDirectoryInfoModel(),
            new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new Fennetor.IO.Model.Common.CommonDiskModel(), null));
        try {
            body(folder);
        } finally {
            AppServices.Services = null;
            AppServices.CurrentSession = null;
            Fennetor.IO.Configuration.UninitializeAppLayer();
            try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
        }
    }

    static void SearchOverText() {
        const string text = "card 4111 1111 1111 1111, not 4111 1111 1111 1112; mail john.doe@example.com; ssn 078-05-1120";
        var lexer = new PredefinedSearchLexer(null);
        lexer.SetText(text);
        var hits = new List<Tuple<PredefinedSearchEnum, string>>();
        for (var token = lexer.NextToken(); token.Type != Antlr4.Runtime.TokenConstants.Eof; token = lexer.NextToken()) {
            foreach (IPredefinedSearch search in PredefinedSearchBase2.GetSearchTypes(token.Type)) {
                if (!SearchProperty.Text.IsSearchableBy(search.Preset()))
                    continue;
                if (search.IsActive() && !search.TryResolve(text, new NameOrdinalPair(token.Text, token.StartIndex)))
                    continue;
                hits.Add(Tuple.Create(search.Preset(), token.Text));
                break;
            }
        }

        Assert.Equal(new[] {
            Tuple.Create(PredefinedSearchEnum.CreditCard, "4111 1111 1111 1111"),
            Tuple.Create(PredefinedSearchEnum.Email, "john.doe@example.com"),
            Tuple.Create(PredefinedSearchEnum.USASocialSecurityNumber, "078-05-1120") }, hits);

        // The word lists are merged per search and lower-cased.
        var names = (PredefinedSearchBase)SearchRegistry.GetProvider(PredefinedSearchEnum.HumanNames);
        Assert.Contains("иван", names.GetWords());
        Assert.Contains("john", names.GetWords());
        Assert.Contains("new york", ((PredefinedSearchBase)SearchRegistry.GetProvider(PredefinedSearchEnum.CityNames)).GetWords());
        Assert.Equal(30, SearchRegistry.GetAllProviders().Count());
    }

    // Utilities: an EXIF GPS value is three rationals (degrees, minutes, seconds) in the file's
    // byte order; fractions carry down to the next unit.
    [Fact]
    public void GpsCoordinateReadsExifRationalsInEitherByteOrder() {
        byte[] Rationals(bool little, params int[] values) {
            var bytes = new List<byte>();
            foreach (int value in values) {
                byte[] one = BitConverter.GetBytes(value);
                if (!little) Array.Reverse(one);
                bytes.AddRange(one);
            }
            return bytes.ToArray();
        }
        var moscow = new GpsCoordinate(Rationals(true, 55, 1, 45, 1, 2130, 100), true, 90);
        Assert.Equal("55° 45' 21.3\"", moscow.ToString());
        Assert.Equal(55 + 45 / 60.0 + 21.3 / 3600, moscow.ToDecimalValue(), 6);

        // 37.5 degrees carry 30 minutes; big-endian ("MM") data reads the same.
        var carried = new GpsCoordinate(Rationals(false, 75, 2, 10, 1, 0, 1), false, 180);
        Assert.Equal("37:40:0", carried.FormatWithSeparator(":"));
    }

    // Utilities: ISO 6709 locations (QuickTime/MP4 metadata) in degrees, degrees-minutes or
    // degrees-minutes-seconds, with an optional altitude, and their display form.
    [Fact]
    public void CoordinateConverterParsesIso6709AndFormatsHemispheres() {
        Assert.True(CoordinateConverter.TryParseDms("+55.7558+037.6173+150.5/", out double? lat, out double? lon, out double? alt));
        Assert.Equal(55.7558, lat.Value, 6);
        Assert.Equal(37.6173, lon.Value, 6);
        Assert.Equal(150.5, alt.Value, 6);

        Assert.True(CoordinateConverter.TryParseDms("-334530+0702015/", out lat, out lon, out alt));
        Assert.Equal(-(33 + 45 / 60.0 + 30 / 3600.0), lat.Value, 6);
        Assert.Equal(70 + 20 / 60.0 + 15 / 3600.0, lon.Value, 6);
        Assert.Null(alt);

        Assert.False(CoordinateConverter.TryParseDms("+55.7558+037.6173", out lat, out lon, out alt));
        Assert.Equal("33°45'30.00\"S", CoordinateConverter.FormatValue(-(33 + 45 / 60.0 + 30 / 3600.0)));
        Assert.Equal("37°37'2.28\"E", CoordinateConverter.FormatWithDefaults(37.6173));
        Assert.Equal(string.Empty, CoordinateConverter.FormatValue(null));
    }

    // Utilities: an angle in degrees and minutes, with or without seconds.
    [Fact]
    public void CoordinateConverterParsesDegreesAndMinutesWithOrWithoutSeconds() {
        Assert.Equal(55.75, CoordinateConverter.ParseDegrees("55°45").Value, 6);
        Assert.Equal(33 + 45 / 60.0 + 30 / 3600.0, CoordinateConverter.ParseDegrees("33°45'30").Value, 6);
    }

    // Utilities: a zone's local times go to UTC and back; the default time is left as it is.
    [Fact]
    public void TimeZoneConverterMovesUnspecifiedTimesThroughTheZone() {
        var plusThree = TimeZoneInfo.CreateCustomTimeZone("UTC+3", TimeSpan.FromHours(3), "UTC+3", "UTC+3");
        var converter = new TimeZoneConverter(plusThree);
        var local = new DateTime(2020, 6, 1, 12, 0, 0, DateTimeKind.Unspecified);

        DateTime utc = converter.ToUtcUnspecified(local);
        Assert.Equal(new DateTime(2020, 6, 1, 9, 0, 0), utc);
        Assert.Equal(DateTimeKind.Unspecified, utc.Kind);
        Assert.Equal(local, converter.FromUtcUnspecified(utc));
        Assert.Equal(DateParser.DefaultValue(), converter.ToUtcUnspecified(DateParser.DefaultValue()));
        Assert.Equal(DateParser.DefaultValue(), new TimeZoneConverter(null).ToUtcUnspecified(local));
    }

    // Plist: an NSKeyedArchiver archive of a dictionary is read back through its object table.
    [Fact]
    public void KeyedArchiveReaderReadsAnArchivedDictionary() {
        string Uid(int n) => "<dict><key>CF$UID</key><integer>" + n + "</integer></dict>";
        byte[] archive = System.Text.Encoding.UTF8.GetBytes(
            "<plist version=\"1.0\"><dict><key>$archiver</key><string>NSKeyedArchiver</string>" +
            "<key>$top</key><dict><key>root</key>" + Uid(1) + "</dict><key>$objects</key><array><string>$null</string>" +
            "<dict><key>NS.keys</key><array>" + Uid(2) + Uid(3) + "</array><key>NS.objects</key><array>" + Uid(4) + Uid(5) + "</array>" +
            "<key>$class</key>" + Uid(6) + "</dict>" +
            "<string>Name</string><string>Owner</string><string>iPhone</string><string>Anna</string>" +
            "<dict><key>$classname</key><string>NSDictionary</string></dict></array></dict></plist>");

        Assert.True(KeyedArchiveReader.TryReadBytes(archive, new ConsoleLogger2(), out PlistArray objects, out PlistDictionary root));
        IDictionary<string, object> read = KeyedArchiveReader.ReadDictionary(root, objects);
        Assert.Equal(2, read.Count);
        Assert.Equal("iPhone", read["Name"]);
        Assert.Equal("Anna", read["Owner"]);

        Assert.False(KeyedArchiveReader.TryReadBytes(System.Text.Encoding.UTF8.GetBytes("<plist><dict/></plist>"), new ConsoleLogger2(), out objects, out root));
    }

    // Utilities: the media formats are known by their leading bytes; RIFF formats by the form
    // type after the size field.
    [Fact]
    public void FormatRegistryKnowsMediaByLeadingBytes() {
        byte[] Riff(string form) {
            var bytes = new List<byte>(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            bytes.AddRange(BitConverter.GetBytes(1000));
            bytes.AddRange(System.Text.Encoding.ASCII.GetBytes(form));
            bytes.AddRange(new byte[8]);
            return bytes.ToArray();
        }
        Assert.Same(FormatRegistry.VideoFormat05, FormatRegistry.GetFormatFromBytes(Riff("AVI LIST")));
        Assert.Equal(EvidenceCenter.Base.Helpers.MediaFileType.Audio, FormatRegistry.GetFormatFromBytes(Riff("WAVEfmt ")).MediaFileType);
        Assert.Equal(EvidenceCenter.Base.Helpers.MediaFileType.Audio, FormatRegistry.GetFormatFromBytes(System.Text.Encoding.ASCII.GetBytes("ID3\u0004\0\0\0\0\0\0")).MediaFileType);
        Assert.Null(FormatRegistry.GetFormatFromBytes(Riff("XYZWabcd")));
        Assert.Null(FormatRegistry.GetFormatFromBytes(System.Text.Encoding.ASCII.GetBytes("plain text file")));
    }

    // Utilities: the text codecs the byte views decode with: ANSI shows control bytes as dots,
    // a code page codec decodes that code page.
    [Fact]
    public void TextCodecsDecodeBytesForTheByteViews() {
        IStringCodec ansi = new AnsiEncoding();
        Assert.Equal("A.b\u00e9.", ansi.DecodeString(new byte[] { 0x41, 0x07, 0x62, 0xE9, 0x85 }));
        Assert.Equal((byte)0x41, ansi.EncodeChar('A'));

        IStringCodec cyrillic = new CodePageTextCodec(1251);
        Assert.Equal("\u041f\u0440\u0438\u0432\u0435\u0442", cyrillic.DecodeString(new byte[] { 0xCF, 0xF0, 0xE8, 0xE2, 0xE5, 0xF2 }));
        Assert.Equal('.', cyrillic.DecodeChar(new byte[] { 0 }));
        Assert.Equal(new byte[] { 0xCF, 0xF0 }, cyrillic.EncodeChars(new[] { '\u041f', '\u0440' }));
        Assert.Equal(1, cyrillic.CodePage());
    }

    // Search: an item's evidence goes to the indexer field by field; each hit is stored in the
    // case's aggregate database under the one predefined request of its type.
    [Fact]
    public void IndexerStoresTheHitsOfAnItemsEvidenceUnderTheRequestOfTheirType() {
        WithIoLayer(folder => {
            var note = new EvidenceCenter.DataModel.ApplicationData.NoteEntry(new Profile(), "Payment", "pay with 4111 1111 1111 1111, write to john.doe@example.com", new DateTime(2021, 5, 6, 7, 8, 9, DateTimeKind.Utc));
            string caseFolder = System.IO.Path.Combine(folder, "case");
            System.IO.Directory.CreateDirectory(caseFolder);
            string database = System.IO.Path.Combine(caseFolder, "aggregatedata.db");
            // The tables as the schema script makes them, from the records' own column lists.
            string Table(IDbRecord record) => "CREATE TABLE " + record.TableName + " (Id INTEGER PRIMARY KEY, " +
                string.Join(", ", record.GetFieldsToStore(EvidenceCenter.Database.DbEngine.Sqlite).Where(name => name != "Id")) + ");";
            Sql(database, "CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, DbGroup INTEGER, Timestamp INTEGER);" +
                          "CREATE TABLE fennetor_unique_key (TName TEXT PRIMARY KEY, MaxId INTEGER);" +
                          Table(new SearchRequest()) + Table(new SearchItem2(note)));

            var provider = new DatabaseInstanceProvider(new BasicLogger(System.IO.Path.Combine(folder, "db.log"), false), caseFolder);
            using (var manager = new EvidenceCenter.Database.DatabaseManager(EvidenceCenter.Database.DbEngine.Sqlite)) {
                manager.Execute(provider, false);
                AppServices.Services = manager;
                AppServices.CurrentSession = new CaseRecord("Case 1", "analyst", "", TimeZoneInfo.Utc) { Id = 7 };

                var evidence = EvidenceProvider.GetEvidence(note).ToList();
                var byName = evidence.ToDictionary(field => field.Item1.PropertyName());
                var indexer = new SearchIndexer(new ConsoleLogger2(), null);
                evidence.ForEach(field => indexer.AddItem(field, note, byName));
                indexer.Finish();
            }
            Assert.Equal(new object[] { "__PREDEFINED_0", "__PREDEFINED_1" }, Query(database, "SELECT Text FROM SearchRequest ORDER BY Text"));
            Assert.Equal(new object[] { "4111 1111 1111 1111", "john.doe@example.com" },
                Query(database, "SELECT i.MatchedText FROM " + new SearchItem2(note).TableName + " i JOIN SearchRequest r ON r.Id = i.SearchRequestId ORDER BY r.Text"));
        });
    }

    // Search on the engine: a word-list type becomes one query per word of its list, each limited
    // to the chosen profiles; types found by other means add none.
    [Fact]
    public void PredefinedWordListTypesBecomeOneEngineQueryPerWord() {
        WithIoLayer(folder => {
            var builder = new PredefinedSearchQueries(new[] { 3 }, new List<PredefinedSearchEnum> { PredefinedSearchEnum.CountryNames, PredefinedSearchEnum.DateTime });

            IList<FieldQuery> queries = builder.BuildQueries();

            Assert.All(queries, query => Assert.Equal(SearchQueries.IndexPattern, query.Field));
            var words = queries.Select(query => ((Nest.IQueryContainer)((Nest.BoolQuery)query.Query).Must.Single()).QueryString.Query).ToList();
            Assert.Equal(new[] { "canada", "france", "germany", "russia", "spain", "united states" }, words.OrderBy(word => word));
            var profileFilter = (Nest.IQueryContainer)((Nest.BoolQuery)queries[0].Query).Filter.Single();
            Assert.Equal(SearchProperty.ProfileId.PropertyName(), ((Nest.IQueryContainer)((Nest.IBoolQuery)profileFilter.Bool).Should.Single()).Term.Field.Name);
        });
    }

    // Browser history: a visited address takes the category of the first listed site it names;
    // a short site name counts only after a separator.
    [Fact]
    public void UrlClassifierCategorisesAddressesByTheShippedSiteLists() {
        Assert.Equal(EvidenceCenter.Base.UrlCategory.SocialNetworks, UrlClassifier.Categorize("https://www.Facebook.com/profile.php?id=4"));
        Assert.Equal(EvidenceCenter.Base.UrlCategory.CloudApplications, UrlClassifier.Categorize("https://www.dropbox.com/s/abc/file.zip"));
        Assert.Equal(EvidenceCenter.Base.UrlCategory.SocialNetworks, UrlClassifier.Categorize("https://vk.com/id1"));
        Assert.Equal(EvidenceCenter.Base.UrlCategory.None, UrlClassifier.Categorize("https://myvk.com/id1"));
        Assert.Equal(EvidenceCenter.Base.UrlCategory.None, UrlClassifier.Categorize("https://example.org/"));
        Assert.Equal(EvidenceCenter.Base.UrlCategory.None, UrlClassifier.Categorize(null));
    }

    static void Sql(string database, string text) {
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + database)) {
            connection.Open();
            using (var command = connection.CreateCommand()) {
                command.CommandText = text;
                command.ExecuteNonQuery();
            }
        }
    }

    static List<object> Query(string database, string text) {
        var rows = new List<object>();
        using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + database)) {
            connection.Open();
            using (var command = connection.CreateCommand()) {
                command.CommandText = text;
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) rows.Add(reader.GetValue(0));
            }
        }
        return rows;
    }

    // Search: a SNILS number is checked on its first nine digits (no digit three times running)
    // and its two check digits; the check digits may repeat the last digits of the number.
    [Fact]
    public void SnilsCheckLooksForRepeatsInTheNumberOnlyNotInItsCheckDigits() {
        var snils = new SnilsValidator();
        Assert.True(snils.TryResolve("", new NameOrdinalPair("123-456-022 24", 0)));
        Assert.False(snils.TryResolve("", new NameOrdinalPair("111-234-567 00", 0)));
    }
}
