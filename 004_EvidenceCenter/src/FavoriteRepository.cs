/*
 * Reads a profile's favorite rows from the database and turns each into an EvidenceStore record.
 * Both queries sort by Favorite.Id, so a position in the full list matches the OFFSET used by the
 * single-row query in FindEntry. Each record's type comes from the profile loaded by the row's
 * Hash.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;




sealed class FavoriteRepository : ProfileRepository {
    const string ProfileFavoritesQuery = @"SELECT Favorite.Id, Favorite.ProfileId, ArtifactPath, Link, Name, Favorite.CreateTime, Favorite.LastAccessedTime, Profile.Hash
            FROM Favorite 
            LEFT JOIN Profile ON Profile.Id = Favorite.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY Favorite.Id ASC";

    readonly string ProfileFavoriteAtOffsetQuery =
        @"SELECT Favorite.Id, Favorite.ProfileId, ArtifactPath, Link, Name, Favorite.CreateTime, Favorite.LastAccessedTime, Profile.Hash
            FROM Favorite 
            LEFT JOIN Profile ON Profile.Id = Favorite.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY Favorite.Id ASC LIMIT 1 OFFSET {1}";

    public FavoriteRepository(DbConnection connection, string source) : base(connection, source) { }
    public override string GetTableName() => "Favorite";


    /// <summary>
    /// Doubles single quotes so the hash stays inside the quoted literal, e.g. a'b becomes a''b.
    /// Null stays null.
    /// </summary>
    static string EscapeLiteral(string value) => value?.Replace("'", "''");

    /// <summary>
    /// Stores the offset and hash in the record, so that pair can be passed back to FindEntry to
    /// reload the same row.
    /// </summary>
    static EvidenceStore CreateFavorite(int offset, IDataReader reader, ProfileRepository repository) {
        var hash = DataReaderExtensions.GetString(reader, "Hash");
        var profile = repository.LoadProfile(hash);
        var record = new EvidenceStore {Record = RecordQueries.GetRecord(profile.GetDataTypeId())};

        record.AddInteger(ArtifactKind3.Kind0, offset);
        record.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.Artifact);
        record.SetString(ArtifactKind3.Kind2, hash);

        record.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        record.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(reader, "Link"));
        record.SetString(ArtifactKind3.Kind140, DataReaderExtensions.GetString(reader, "Name"));

        record.SetDate(ArtifactKind3.Kind141, DataReaderExtensions.GetUtcDateTime(reader, "CreateTime"));
        record.SetDate(ArtifactKind3.Kind142, DataReaderExtensions.GetUtcDateTime(reader, "LastAccessedTime"));

        return record;
    }

    public override EvidenceStore FindEntry(int offset, KeyAbstractionType keyType, string hash) {
        if (keyType == KeyAbstractionType.Artifact) {
            // No matching row gives null through FirstOrDefault.
            return ReadEntries(string.Format(ProfileFavoriteAtOffsetQuery, EscapeLiteral(hash), offset), reader => CreateFavorite(offset, reader, this)).FirstOrDefault();
        }

        // Only Artifact keys are handled. Any other key type gives null.
        return null;
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries() {
        // Without a current profile there is no hash to filter on, so the sequence is empty.
        if (GetCurrentProfile() == null) {
            yield break;
        }

        var num = 0;

        // The lambda reads num when it runs, and num rises after each yield, so each record's
        // offset depends on when ReadEntries invokes it.
        var records = ReadEntries(string.Format(ProfileFavoritesQuery, EscapeLiteral(GetCurrentProfile().GetKey())), p => CreateFavorite(num, p, this));

        foreach (var record in records) {
            num++;
            yield return record;
        }
    }
}
