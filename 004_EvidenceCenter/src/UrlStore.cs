/*
 * Reads the URL rows of one profile from a database and turns each row into an EvidenceStore
 * record. Both queries select the same columns, filter by profile hash and sort by Url.Id. That
 * makes the position EnumerateEntries gives a row equal to the offset FindEntry uses to fetch that
 * row alone. CreateRecord maps every row and looks up the owning profile through the repository to
 * choose the record layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class UrlStore : ProfileRepository
{
    /// <summary>
    /// The hash goes into {0} as a quoted literal. The WHERE test on Profile.Hash drops rows that
    /// have no matching profile despite the LEFT JOIN. A missing GeolocationData row only leaves
    /// Latitude and Longitude null.
    /// </summary>
    private const string EntriesQuery = "SELECT Url.Id, Url.ProfileId, Url.ArtifactPath, Directory, UrlFile, Link, PageName, HostName, HttpHeaders, UserName, FirstVisitTime, LastVisitTime, FirstVisitTimeLocal,\r\nLastVisitTimeLocal, ExpireTime, SyncTime, Referrer, PageContent, SearchTerm, AccessCount, UrlCategory, SearchEngineType, Latitude, Longitude, Profile.Hash\r\n            FROM Url\r\n            LEFT JOIN Profile ON Profile.Id = Url.ProfileId\r\n            LEFT JOIN GeolocationData ON Url.GeolocationDataId = GeolocationData.Id \r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY Url.Id ASC";
    /// <summary>
    /// Holds the single-row form of EntriesQuery and is filled by the static constructor.
    /// </summary>
    private static readonly string EntryAtOffsetQuery;

    public UrlStore(DbConnection connection, string sourceName)
        : base(connection, sourceName)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetTableName() => "Url";

    /// <summary>
    /// The index is stored as passed in, not read from the row. The key type is set to
    /// RecreatedUserProfile, the one type FindEntry answers. Columns without the Local suffix are
    /// read as UTC, and the Local columns are read as plain date times.
    /// </summary>
    private static EvidenceStore CreateRecord(int index, IDataReader reader, ProfileRepository repository)
    {
        string hash = DataReaderExtensions.GetString(reader, "Hash");
        ProfileRecord profile = repository.LoadProfile(hash);
        // The layout comes from the data type of the profile that owns the row.
        EvidenceStore record = new EvidenceStore() { Record = RecordQueries.GetRecord(profile.GetDataTypeId()) };
        record.AddInteger(ArtifactKind3.Kind0, index);
        record.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.RecreatedUserProfile);
        record.SetString(ArtifactKind3.Kind2, hash);
        record.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        record.SetString(ArtifactKind3.Kind32, DataReaderExtensions.GetString(reader, "Directory"));
        record.SetString(ArtifactKind3.Kind33, DataReaderExtensions.GetString(reader, "UrlFile"));
        record.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(reader, "Link"));
        record.SetString(ArtifactKind3.Kind35, DataReaderExtensions.GetString(reader, "PageName"));
        record.SetString(ArtifactKind3.Kind36, DataReaderExtensions.GetString(reader, "HostName"));
        record.SetString(ArtifactKind3.Kind37, DataReaderExtensions.GetString(reader, "HttpHeaders"));
        record.SetString(ArtifactKind3.Kind38, DataReaderExtensions.GetString(reader, "UserName"));
        record.SetDate(ArtifactKind3.Kind39, DataReaderExtensions.GetUtcDateTime(reader, "FirstVisitTime"));
        record.SetDate(ArtifactKind3.Kind40, DataReaderExtensions.GetUtcDateTime(reader, "LastVisitTime"));
        record.SetDate(ArtifactKind3.Kind41, DataReaderExtensions.GetDateTime(reader, "FirstVisitTimeLocal"));
        record.SetDate(ArtifactKind3.Kind42, DataReaderExtensions.GetDateTime(reader, "LastVisitTimeLocal"));
        record.SetDate(ArtifactKind3.Kind44, DataReaderExtensions.GetUtcDateTime(reader, "ExpireTime"));
        record.SetDate(ArtifactKind3.Kind43, DataReaderExtensions.GetUtcDateTime(reader, "SyncTime"));
        record.SetString(ArtifactKind3.Kind45, DataReaderExtensions.GetString(reader, "Referrer"));
        record.SetString(ArtifactKind3.Kind46, DataReaderExtensions.GetString(reader, "PageContent"));
        record.SetString(ArtifactKind3.Kind47, DataReaderExtensions.GetString(reader, "SearchTerm"));
        record.AddInteger(ArtifactKind3.Kind48, DataReaderExtensions.GetInt32(reader, "AccessCount"));
        record.AddEnum(ArtifactKind3.Kind49, (UrlCategory) DataReaderExtensions.GetInt32(reader, "UrlCategory"));
        record.AddEnum(ArtifactKind3.Kind50, (SearchEngineType) DataReaderExtensions.GetInt32(reader, "SearchEngineType"));
        // Nullable reads let rows without geolocation data map with null coordinates.
        record.AddDouble(ArtifactKind3.Kind5, DataReaderExtensions2.GetValue<double?>(reader, "Latitude"));
        record.AddDouble(ArtifactKind3.Kind6, DataReaderExtensions2.GetValue<double?>(reader, "Longitude"));
        return record;
    }

    /// <summary>
    /// Fetches the row at position index in the profile's Url.Id order, so index 2 skips two rows
    /// and returns the third. Returns null for other key types, or when the offset is past the last
    /// row and FirstOrDefault sees an empty sequence.
    /// </summary>
    public override EvidenceStore FindEntry(int index, KeyAbstractionType keyType, string profileHash)
    {
        if (keyType == KeyAbstractionType.RecreatedUserProfile)
            return this.ReadEntries(string.Format(EntryAtOffsetQuery, (object) EscapeSqlText(profileHash), (object) index), reader => CreateRecord(index, reader, this)).FirstOrDefault<EvidenceStore>();
        return null;
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        // Without a current profile the sequence is empty.
        if (this.GetCurrentProfile() == null)
            yield break;
        int rowIndex = 0;
        string query = string.Format(EntriesQuery, (object) EscapeSqlText(this.GetCurrentProfile().GetKey()));
        // The lambda captures the variable rowIndex, not a copy. Each record therefore gets the
        // counter's value at the moment the lambda runs, and the increment below advances it after
        // each entry.
        foreach (EvidenceStore entry in this.ReadEntries(query, reader => CreateRecord(rowIndex, reader, this)))
        {
            ++rowIndex;
            yield return entry;
        }
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside its quoted literal, so a'b becomes a''b.
    /// Null passes through as null.
    /// </summary>
    private static string EscapeSqlText(string value) => value?.Replace("'", "''");

    /// <summary>
    /// Adding LIMIT 1 OFFSET {1} makes the offset count rows in the same filtered, ordered set that
    /// EnumerateEntries walks.
    /// </summary>
    static UrlStore() => EntryAtOffsetQuery = "SELECT Url.Id, Url.ProfileId, Url.ArtifactPath, Directory, UrlFile, Link, PageName, HostName, HttpHeaders, UserName, FirstVisitTime, LastVisitTime, FirstVisitTimeLocal,\r\nLastVisitTimeLocal, ExpireTime, SyncTime, Referrer, PageContent, SearchTerm, AccessCount, UrlCategory, SearchEngineType, Latitude, Longitude, Profile.Hash\r\n            FROM Url\r\n            LEFT JOIN Profile ON Profile.Id = Url.ProfileId\r\n            LEFT JOIN GeolocationData ON Url.GeolocationDataId = GeolocationData.Id \r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY Url.Id ASC LIMIT 1 OFFSET {1}";
}
