/*
 * Reads installed-application rows for one profile from a table joined to Profile and turns each
 * row into an EvidenceStore. EnumerateEntries walks every row for the current profile's key in Id
 * order. FindEntry fetches a single row by its position in that same order. Both put the profile
 * hash into a quoted SQL literal after doubling its single quotes, then pass the query and a
 * row-mapping callback to ReadEntries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

internal sealed class InstalledApplicationReader : ProfileRepository
{
    /// <summary>
    /// {0} is the escaped profile hash inside quotes. Ordering by Id keeps row positions stable, so
    /// they line up with the OFFSET used by FindEntry.
    /// </summary>
    private const string AllRecordsQuery = "SELECT InstalledApplication.Id, InstalledApplication.ProfileId, Profile.Hash, ArtifactPath, TimeUtc, Name, Title, Account, Version\r\n            FROM InstalledApplication \r\n            LEFT JOIN Profile ON Profile.Id = InstalledApplication.ProfileId\r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY InstalledApplication.Id ASC";

    private static readonly string OffsetQuery;

    public InstalledApplicationReader(DbConnection connection, string source) : base(connection, source)
    {
    }

    public override string GetTableName()
    {
        return "InstalledApplication";
    }

    /// <summary>
    /// Doubling quotes keeps the value inside the SQL literal, so a'b becomes a''b. A null input
    /// returns null.
    /// </summary>
    private static string EscapeLiteral(string value)
    {
        return value?.Replace("'", "''");
    }

    private static EvidenceStore CreateRecord(int index, IDataReader reader, ProfileRepository repository)
    {
        string text = DataReaderExtensions.GetString(reader, "Hash");
        // The profile is loaded again by hash for every row to choose the record type.
        ProfileRecord profile = repository.LoadProfile(text);
        EvidenceStore store = new EvidenceStore
        {
            Record = RecordQueries.GetRecord(profile.GetDataTypeId())
        };
        store.AddInteger(ArtifactKind3.Kind0, index);
        store.AddEnum(ArtifactKind3.Kind3, KeyAbstractionType.InstalledApplication);
        store.SetString(ArtifactKind3.Kind2, text);
        store.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        store.SetDate(ArtifactKind3.Kind148, DataReaderExtensions.GetUtcDateTime(reader, "TimeUtc"));
        store.SetString(ArtifactKind3.Kind149, DataReaderExtensions.GetString(reader, "Name"));
        store.SetString(ArtifactKind3.Kind150, DataReaderExtensions.GetString(reader, "Title"));
        store.SetString(ArtifactKind3.Kind151, DataReaderExtensions.GetString(reader, "Account"));
        store.SetString(ArtifactKind3.Kind152, DataReaderExtensions.GetString(reader, "Version"));
        return store;
    }

    public override EvidenceStore FindEntry(int offset, KeyAbstractionType type, string profileHash)
    {
        if (type == KeyAbstractionType.InstalledApplication)
        {
            // LIMIT 1 OFFSET n returns the zero-based n-th row, which is stored as the record's
            // index. FirstOrDefault yields null when the offset is past the last row.
            return ReadEntries(string.Format(OffsetQuery, EscapeLiteral(profileHash), offset), (IDataReader reader) => CreateRecord(offset, reader, this)).FirstOrDefault();
        }
        return null;
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        int num = 0;
        foreach (EvidenceStore item in ReadEntries(string.Format(AllRecordsQuery, EscapeLiteral(GetCurrentProfile().GetKey())), (IDataReader reader) => CreateRecord(num, reader, this)))
        {
            // Because this is checked, overflow throws instead of wrapping to a negative index.
            num = checked(num + 1);
            yield return item;
        }
    }

    static InstalledApplicationReader()
    {
        // This is the same query as AllRecordsQuery with {1} as the zero-based row offset.
        OffsetQuery = "SELECT InstalledApplication.Id, InstalledApplication.ProfileId, Profile.Hash, ArtifactPath, TimeUtc, Name, Title, Account, Version\r\n            FROM InstalledApplication \r\n            LEFT JOIN Profile ON Profile.Id = InstalledApplication.ProfileId\r\n            WHERE Profile.Hash = '{0}'\r\n            ORDER BY InstalledApplication.Id ASC LIMIT 1 OFFSET {1}";
    }
}
