using System;
using System.Linq;
using System.Text;
using Xunit;

public class Part004Tests {
    static GuidPayload Pattern(string text) => new GuidPayload(Encoding.ASCII.GetBytes(text), Guid.NewGuid());

    // Carving: the signature matcher the chunk cache builds from its registered patterns.
    [Fact]
    public void CarvingMatcherFindsEveryPatternWithItsStartOffset() {
        var he = Pattern("he");
        var she = Pattern("she");
        var hers = Pattern("hers");
        IChunkSource matcher = new PatternSearcher(new[] { he, she, hers });
        byte[] data = Encoding.ASCII.GetBytes("ushers");

        var found = matcher.ReadChunks(data, 0, data.Length)
            .Select(key => Tuple.Create(key.Id(), key.Owner()))
            .ToList();

        // "she" ends at 3 and, through its failure link, also reports the suffix "he".
        Assert.Contains(Tuple.Create(1L, she), found);
        Assert.Contains(Tuple.Create(2L, he), found);
        Assert.Contains(Tuple.Create(2L, hers), found);
        Assert.Equal(3, found.Count);
    }

    [Fact]
    public void CarvingMatcherSingleSearchStopsAtFirstEndOrReportsNone() {
        var matcher = new PatternSearcher(new[] { Pattern("PK\u0003\u0004"), Pattern("\u00ff\u00d8\u00ff") });
        byte[] zip = new byte[] { 0, 0, 0x50, 0x4B, 3, 4, 0xFF, 0xD8, 0xFF };

        EntryKey first = matcher.ReadChunk(zip, 0, zip.Length);
        Assert.Equal(2L, first.Id());

        // The range end bounds the scan: the zip header does not fit before offset 4.
        EntryKey none = matcher.ReadChunk(zip, 0, 4);
        Assert.Equal(-1L, none.Id());
        Assert.Null(none.Owner());
        Assert.False(matcher.IsValidChunk(new byte[] { 1, 2, 3 }));
    }

    // A closed chunk cache rebuilds its matcher when a pattern is added after a search.
    [Fact]
    public void ChunkCacheFindsAPatternAddedAfterTheFirstRead() {
        using (var cache = new ChunkCache(null, null)) {
            byte[] data = Encoding.ASCII.GetBytes("..MZ..PK");
            cache.AddChunk(Encoding.ASCII.GetBytes("PK"), null);
            Assert.Equal(6, cache.Read(data, 0));
            cache.AddChunk(Encoding.ASCII.GetBytes("MZ"), null);
            Assert.Equal(2, cache.Read(data, 0));
        }
    }

    // A note made with a place keeps the given text as its body; its title stays empty.
    [Fact]
    public void ANoteMadeWithAPlaceKeepsItsTextAsTheBody() {
        var time = new DateTime(2021, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        var note = new EvidenceCenter.DataModel.ApplicationData.NoteEntry(new Profile(), "buy milk", time, time, null, 0);
        Assert.Equal("buy milk", note.Body);
        Assert.Equal(string.Empty, note.Title);
    }

    // Application data: a download is stored with its address in Link and its file path in Target.
    [Fact]
    public void ADownloadedFileIsStoredWithItsAddressAsLinkAndItsPathAsTarget() {
        var time = new DateTime(2021, 5, 6, 7, 8, 9, DateTimeKind.Utc);
        var file = new EvidenceCenter.DataModel.ApplicationData.DownloadedFile(new Profile(), "/home/ann/Downloads/a.zip", "a.zip", "https://example.com/a.zip", time, time, 10);

        var stored = file.GetFieldsToStore(EvidenceCenter.Database.DbEngine.Sqlite)
            .Zip(file.GetValuesToStore(EvidenceCenter.Database.DbEngine.Sqlite), Tuple.Create)
            .ToDictionary(pair => pair.Item1, pair => pair.Item2);

        Assert.Equal("https://example.com/a.zip", stored["Link"]);
        Assert.Equal("/home/ann/Downloads/a.zip", stored["Target"]);
    }

    // Utilities: the exif tag table that metadata readers look tags up in by their numeric id.
    [Fact]
    public void ExifTagTableMapsTagIdsToNamedTypedEntries() {
        var table = new ExifTagTable();

        var width = (SymbolEntry)table[256];
        Assert.Equal(256, width.GetOrdinal());
        Assert.Equal("ImageWidth", width.GetScope());
        Assert.Equal("ImageWidthProperty", width.GetTypeName());
        Assert.Equal(AcquisitionMode.Double2, width.GetContext());

        // GPS tags share the key space with the image tags; keys are boxed ints only.
        Assert.Equal("GPSVersionID", ((SymbolEntry)table[0]).GetScope());
        Assert.Null(table[(long)256]);

        SymbolEntry orientation = ExifTagTable.CreateOrientationTag();
        Assert.Equal(ExifTagTable.OrientationTagId, orientation.GetOrdinal());
        Assert.Equal(AcquisitionMode.String, orientation.GetContext());
    }

    // Metadata: a file given the same metadata property twice keeps the later value.
    [Fact]
    public void AFileGivenTheSameMetaPropertyTwiceKeepsTheLaterValue() {
        var file = new EvidenceCenter.DataModel.Interfaces.DbFile();
        var title = new PropertyFilter();
        title.SetColumnName("Title");
        title.SetPropertyType((int)AcquisitionMode.String);
        var resource = new Resource("Title", "Title", AcquisitionMode.String);

        file.AttachMetaProperty(new CatalogItem(file, resource, "first", null, key => title));
        file.AttachMetaProperty(new CatalogItem(file, resource, "second", null, key => title));

        Assert.Equal("second", file.GetMetaValue("Title"));
    }

    // Registry: each date column of a registry item keeps its own value.
    [Fact]
    public void ARegistryItemKeepsLastSeenAndLastConnectionTimesApart() {
        AppServices.Services = new EvidenceCenter.Database.DatabaseManager(EvidenceCenter.Database.DbEngine.Sqlite);
        try {
            var item = new EvidenceCenter.DataModel.Registry.ItemBase();
            var seen = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            var connected = new DateTime(2022, 8, 9, 10, 11, 12, DateTimeKind.Utc);
            item.SetDateTimeValue(EvidenceCenter.Base.Registry.RegistryColumnId.LastSeenTime, seen);
            item.SetDateTimeValue(EvidenceCenter.Base.Registry.RegistryColumnId.LastConnectionTime, connected);

            Assert.Equal(seen, item.GetDateTime(EvidenceCenter.Base.Registry.RegistryColumnId.LastSeenTime));
            Assert.Equal(connected, item.GetDateTime(EvidenceCenter.Base.Registry.RegistryColumnId.LastConnectionTime));
        } finally {
            AppServices.Services = null;
        }
    }

    // Carving: a carved bookmark with neither a message nor raw data still gives its row.
    [Fact]
    public void ACarvedBookmarkWithoutMessageOrDataGivesItsRow() {
        var bookmark = new ForensicCarver.KeyAbstractions.Data.DataAbstraction { DataProfileType = EvidenceCenter.Base.DataProfileType.BookmarkProfile };

        var row = EvidenceColumns.GetRowValues(bookmark).ToList();

        Assert.Null(row[4]);
    }

    // Browsers: a map link that ends with its coordinates gives the place.
    [Fact]
    public void AMapLinkEndingWithItsCoordinatesGivesThePlace() {
        var profile = new EvidenceCenter.DataModel.Browser.BrowserProfile(EvidenceCenter.Base.BrowserType.Firefox, 1, "default", false);
        var site = new EvidenceCenter.DataModel.Browser.TopSite { Url = "https://www.google.com/maps?q=40.7,-74.01" };

        var place = GeolocationExtractor.GetLocationFromTopSite(profile, site);

        Assert.Equal(40.7, place.Latitude.Value, 6);
        Assert.Equal(-74.01, place.Longitude.Value, 6);
    }

    // Remote acquisition: a stored task row reads back with its split part size, which is a
    // 64-bit value; the imager's default of 2 GiB does not fit an int.
    [Fact]
    public void RemoteAcquisitionRowReadsBackASplitSizeOfTwoGigabytes() {
        var stored = new RemoteAcquisitionResult { Length = 2147483648L, Label = "/dev/sdb" };
        var table = new System.Data.DataTable();
        foreach (string field in stored.GetFieldsToLoad(EvidenceCenter.Database.DbEngine.Sqlite))
            table.Columns.Add(field, typeof(object));
        table.Rows.Add(stored.GetValuesToStore(EvidenceCenter.Database.DbEngine.Sqlite).Concat(new object[] { 7 }).ToArray());

        using (var reader = table.CreateDataReader()) {
            Assert.True(reader.Read());
            var loaded = new RemoteAcquisitionResult().InitializeByReader(EvidenceCenter.Database.DbEngine.Sqlite, reader, null);
            Assert.Equal(2147483648L, loaded.Length);
            Assert.Equal("/dev/sdb", loaded.Label);
            Assert.Equal(7, loaded.Id);
        }
    }
}
