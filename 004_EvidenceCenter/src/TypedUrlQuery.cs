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

    static readonly string SelectOneByProfileQuery =
@"SELECT TypedUrl.Id, TypedUrl.ProfileId, Profile.Hash, ArtifactPath, Link, Typed, SearchTerm
            FROM TypedUrl 
            LEFT JOIN Profile ON Profile.Id = TypedUrl.ProfileId
            WHERE Profile.Hash = '{0}'
            ORDER BY TypedUrl.Id ASC LIMIT 1 OFFSET {1}";

    public TypedUrlQuery(DbConnection A_0, string A_1)
        : base(A_0, A_1)
    {
    }

    public override string GetTableName() => "TypedUrl";

    /// <summary>
    /// The hash is formatted into a quoted SQL literal, so single quotes are doubled to keep it
    /// inside the literal.
    /// </summary>
    static string Quote(string value) => value?.Replace("'", "''");

    static EvidenceStore CreateEntry(int A_0, IDataReader  A_1, ProfileRepository A_2)
    {
        var hash = DataReaderExtensions.GetString(A_1, "Hash");
        var profile = A_2.LoadProfile(hash);

        var entry = new EvidenceStore
        {
            Record = RecordQueries.GetRecord(profile.GetDataTypeId()),
        };

        entry.AddInteger(ArtifactKind3.Kind0, A_0);
        entry.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.TransitionCandidateInfo);
        entry.SetString(ArtifactKind3.Kind2, hash);
        entry.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(A_1, "ArtifactPath"));
        entry.SetString(ArtifactKind3.Kind34, DataReaderExtensions.GetString(A_1, "Link"));
        entry.SetString(ArtifactKind3.Kind154, DataReaderExtensions.GetString(A_1, "Typed"));
        entry.SetString(ArtifactKind3.Kind47, DataReaderExtensions.GetString(A_1, "SearchTerm"));

        return entry;
    }

    public override EvidenceStore FindEntry(int A_0, KeyAbstractionType A_1, string A_2)
    {
        // Only this kind is served here; any other kind returns null.
        if (A_1 == KeyAbstractionType.TransitionCandidateInfo)
        {
            // A_0 is both the zero-based OFFSET and the stored position, so a fetched entry
            // carries the same number it would get when listed.
            return ReadEntries(string.Format(SelectOneByProfileQuery, Quote(A_2), A_0), reader => CreateEntry(A_0, reader, this)).FirstOrDefault();
        }
        return null;
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        if (GetCurrentProfile() == null)
        {
            yield break;
        }

        int index = 0;

        // The index is captured by the lambda, so each entry gets the count of entries yielded
        // before it. Position 0 is the first row by Id, matching the OFFSET that FindEntry uses.
        foreach (var entry in ReadEntries(string.Format(SelectByProfileQuery, Quote(GetCurrentProfile().GetKey())), reader => CreateEntry(index, reader, this)))
        {
            index++;
            yield return entry;
        }
    }
}
