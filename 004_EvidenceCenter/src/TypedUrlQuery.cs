/*
 * Reads typed-URL rows from the TypedUrl table for a profile, found by its hash, and turns each
 * row into an evidence entry. EnumerateEntries lists the current profile's rows in Id order and
 * numbers them from zero. FindEntry fetches one row by that same zero-based position for a given
 * hash. Both put the quoted hash into the SQL text and pass each row to CreateEntry through
 * ReadEntries.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System;

sealed class TypedUrlQuery : ProfileRepository
{
    const string SelectByProfileQuery =
@"SELECT TypedUrl.Id, TypedUrl.ProfileId, Profile.Hash, ArtifactPath, Link, Typed, SearchTerm
            FROM TypedUrl 
            LEFT JOIN Profile ON Profile.Id = TypedUrl.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY TypedUrl.Id ASC";

    /// <summary>
    /// LIMIT 1 OFFSET {1} picks the row at position {1} in the same Id order as the full listing,
    /// so offset 2 gives the third row.
    /// </summary>
    static readonly string SelectOneByProfileQuery =
@"SELECT TypedUrl.Id, TypedUrl.ProfileId, Profile.Hash, ArtifactPath, Link, Typed, SearchTerm
            FROM TypedUrl 
            LEFT JOIN Profile ON Profile.Id = TypedUrl.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY TypedUrl.Id ASC LIMIT 1 OFFSET {1}";

    public TypedUrlQuery(DbConnection connection, string sourceName)
        : base(connection, sourceName)
    {
    }

    public override string GetTableName() => "TypedUrl";

    /// <summary>
    /// Doubles each single quote so that a hash such as a'b becomes a''b inside the '{0}' literal;
    /// null stays null.
    /// </summary>
    static string Quote(string value) => value?.Replace("'", "''");

    static EvidenceStore CreateEntry(int index, IDataReader  reader, ProfileRepository repository)
    {
        var hash = DataReaderExtensions.GetString(reader, "Hash");
        // The profile is loaded from the row's own hash, and its data type id chooses the record.
        var profile = repository.LoadProfile(hash);

        var entry = new EvidenceStore
        {
            Record = RecordQueries.GetRecord(profile.GetDataTypeId()),
        };

        entry.AddInteger(ArtifactKind3.Kind0, index);
        entry.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.TransitionCandidateInfo);
        entry.SetString(ArtifactKind3.Kind2, hash);
        entry.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        entry.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(reader, "Link"));
        entry.SetString(ArtifactKind3.Kind154, DataReaderExtensions.GetString(reader, "Typed"));
        entry.SetString(ArtifactKind3.Kind47, DataReaderExtensions.GetString(reader, "SearchTerm"));

        return entry;
    }

    public override EvidenceStore FindEntry(int id, KeyAbstractionType keyType, string key)
    {
        if (keyType == KeyAbstractionType.TransitionCandidateInfo)
        {
            // id is both the zero-based OFFSET and the stored position, so a fetched entry
            // carries the same number it would get when listed.
            return ReadEntries(string.Format(SelectOneByProfileQuery, Quote(key), id), reader => CreateEntry(id, reader, this)).FirstOrDefault();
        }
        // Any other key type gives no entry.
        return null;
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        if (GetCurrentProfile() == null)
        {
            // With no current profile, nothing is listed.
            yield break;
        }

        int index = 0;

        // The lambda reads index when each row is mapped, and index only advances after that entry
        // is yielded.
        foreach (var entry in ReadEntries(string.Format(SelectByProfileQuery, Quote(GetCurrentProfile().GetKey())), reader => CreateEntry(index, reader, this)))
        {
            index++;
            yield return entry;
        }
    }
}
