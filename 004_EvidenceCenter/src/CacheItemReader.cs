/*
 * Reads browser-cache rows belonging to one profile from a database and turns each row into an
 * EvidenceStore. EnumerateEntries fills the all-items query with the current profile's key and
 * streams the rows through ReadEntries, passing each one to CreateRecord with a running offset.
 * FindEntry uses the same columns but asks for a single row at a given offset. CreateRecord loads
 * the row's profile by hash to choose the record type, then copies the columns into the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class CacheItemReader : ProfileRepository
{
    /// <summary>
    /// {0} is the profile hash. The WHERE on Profile.Hash drops cache rows that the LEFT JOIN could
    /// not match to a profile. Ordering by Id keeps row positions stable, so the offsets used by
    /// both methods agree.
    /// </summary>
    private const string AllItemsQuery =
        @"SELECT CacheItem.Id, CacheItem.ProfileId, Profile.Hash, ArtifactPath, Link, CacheFilePath, LocationData, HttpHeaders, MimeType, RelatedFilesString,
                 AccessCount, AccessedDateUtc, CreationDateUtc, ModifiedDateUtc, ExpiredDateUtc, SyncDateUtc, AccessedDateLocal, CreationDateLocal, ModifiedDateLocal, ExpiredDateLocal, SyncDateLocal
            FROM CacheItem 
            LEFT JOIN Profile ON Profile.Id = CacheItem.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY CacheItem.Id ASC";

    private static readonly string ItemAtOffsetQuery;

    /// <summary>
    /// Key type that CreateRecord stamps on every record it builds.
    /// </summary>
    private const KeyAbstractionType CacheItemKeyType = (KeyAbstractionType)21;

    public CacheItemReader(DbConnection connection, string source) : base(connection, source)
    {
    }

    public override string GetTableName()
    {
        return "CacheItem";
    }

    /// <summary>
    /// id is the row's position in Id order, not the CacheItem.Id column.
    /// </summary>
    private static EvidenceStore CreateRecord(int id, IDataReader reader, ProfileRepository repository)
    {
        string text = DataReaderExtensions.GetString(reader, "Hash");
        ProfileRecord profile = repository.LoadProfile(text);
        EvidenceStore store = new EvidenceStore{Record=RecordQueries.GetRecord(profile.GetDataTypeId())};
        store.AddInteger(ArtifactKind3.Kind0, id);
        store.SetString(ArtifactKind3.Kind2, text);
        store.AddEnum(ArtifactKind3.Kind3, CacheItemKeyType);
        store.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        store.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(reader, "Link"));
        store.SetString(ArtifactKind3.Kind51, DataReaderExtensions.GetString(reader, "CacheFilePath"));
        store.SetString(ArtifactKind3.Kind52, DataReaderExtensions.GetString(reader, "LocationData"));
        store.SetString(ArtifactKind3.Kind37, DataReaderExtensions.GetString(reader, "HttpHeaders"));
        store.SetString(ArtifactKind3.Kind53, DataReaderExtensions.GetString(reader, "MimeType"));
        string text2 = DataReaderExtensions.GetString(reader, "RelatedFilesString");
        if (!string.IsNullOrEmpty(text2))
        {
            // Splits on newlines and drops empty pieces, so "a\n\nb" gives "a" and "b". Each piece
            // is then stored under the same kind.
            string[] array = text2.Split(new[]
            {
                '\n'
            }, StringSplitOptions.RemoveEmptyEntries);
            int num = 0;
            while (num < array.Length)
            {
                string received = array[num];
                store.SetString(ArtifactKind3.Kind54, received);
                num++;
            }
        }

        // AccessCount is stored as a string. The UTC columns are read with GetUtcDateTime and the
        // local columns with GetDateTime.
        store.SetString(ArtifactKind3.Kind48, DataReaderExtensions.GetString(reader, "AccessCount"));
        store.SetDate(ArtifactKind3.Kind55, DataReaderExtensions.GetUtcDateTime(reader, "AccessedDateUtc"));
        store.SetDate(ArtifactKind3.Kind56, DataReaderExtensions.GetUtcDateTime(reader, "CreationDateUtc"));
        store.SetDate(ArtifactKind3.Kind57, DataReaderExtensions.GetUtcDateTime(reader, "ModifiedDateUtc"));
        store.SetDate(ArtifactKind3.Kind58, DataReaderExtensions.GetUtcDateTime(reader, "ExpiredDateUtc"));
        store.SetDate(ArtifactKind3.Kind59, DataReaderExtensions.GetUtcDateTime(reader, "SyncDateUtc"));
        store.SetDate(ArtifactKind3.Kind60, DataReaderExtensions.GetDateTime(reader, "AccessedDateLocal"));
        store.SetDate(ArtifactKind3.Kind61, DataReaderExtensions.GetDateTime(reader, "CreationDateLocal"));
        store.SetDate(ArtifactKind3.Kind62, DataReaderExtensions.GetDateTime(reader, "ModifiedDateLocal"));
        store.SetDate(ArtifactKind3.Kind63, DataReaderExtensions.GetDateTime(reader, "ExpiredDateLocal"));
        store.SetDate(ArtifactKind3.Kind64, DataReaderExtensions.GetDateTime(reader, "SyncDateLocal"));
        return store;
    }

    public override EvidenceStore FindEntry(int offset, KeyAbstractionType keyType, string profileHash)
    {
        // Doubling single quotes keeps a hash such as "ab'c" inside the SQL literal as "ab''c".
        // With offset 2, the query returns the third row in Id order and tags it with id 2.
        return Enumerable.FirstOrDefault<EvidenceStore>(ReadEntries(string.Format(ItemAtOffsetQuery, profileHash?.Replace("'", "''"), offset), reader => CreateRecord(offset, reader, this)));
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        // With no current profile there is nothing to query, so nothing is yielded.
        if (GetCurrentProfile() == null)
        {
            yield break;
        }

        int offset = 0;
        string query = string.Format(AllItemsQuery, GetCurrentProfile().GetKey()?.Replace("'", "''"));
        // The lambda captures the offset variable, not a copy of it. The id it records is whatever
        // offset holds when ReadEntries calls the mapper.
        Func<IDataReader, EvidenceStore> mapper = reader => CreateRecord(offset, reader, this);
        foreach (EvidenceStore item in ReadEntries(query, mapper))
        {
            // The increment runs before the yield, so the next row is mapped with the next
            // position.
            offset++;
            yield return item;
        }
    }

    static CacheItemReader()
    {
        // Same query as AllItemsQuery plus LIMIT 1 OFFSET {1}, where {1} is the zero-based row
        // position.
        ItemAtOffsetQuery =
            @"SELECT CacheItem.Id, CacheItem.ProfileId, Profile.Hash, ArtifactPath, Link, CacheFilePath, LocationData, HttpHeaders, MimeType, RelatedFilesString,
                 AccessCount, AccessedDateUtc, CreationDateUtc, ModifiedDateUtc, ExpiredDateUtc, SyncDateUtc, AccessedDateLocal, CreationDateLocal, ModifiedDateLocal, ExpiredDateLocal, SyncDateLocal
            FROM CacheItem 
            LEFT JOIN Profile ON Profile.Id = CacheItem.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY CacheItem.Id ASC LIMIT 1 OFFSET {1}";
    }
}
