using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using Fennetor.IO;
using Fennetor.Core;

internal sealed class CallEntryStore : ProfileRepository
{
    /// <summary>
    /// OFFSET picks the entry at that zero-based position in Id order; 0 is the first. Filtering on
    /// Profile.Hash drops rows without a matching profile, despite the LEFT JOIN.
    /// </summary>
    private readonly string callSQLiteSqstrSelect = @"SELECT CallEntry.Id, CallEntry.ProfileId, ArtifactPath, Duration, TimeUtc, FromUin, ToUin, Profile.Hash
          FROM CallEntry 
          LEFT JOIN Profile ON Profile.Id = CallEntry.ProfileId
          WHERE Profile.Hash = '{0}'
          ORDER BY CallEntry.Id ASC LIMIT 1 OFFSET {1}";
    private const string callSQLiteSqstr = @"SELECT CallEntry.Id, CallEntry.ProfileId, ArtifactPath, Duration, TimeUtc, FromUin, ToUin, Profile.Hash
          FROM CallEntry 
          LEFT JOIN Profile ON Profile.Id = CallEntry.ProfileId
          WHERE Profile.Hash = '{0}'
          ORDER BY CallEntry.Id ASC";

    // Summary:
    //     SQLite constructor
    // Returns:
    //      None
    // Params:
    //      [in]DbConnection connect    DB connection string
    //      [in]string sqstr            SQL query string
    public CallEntryStore(DbConnection connect, string sqstr)
        : base(connect, sqstr)
    {
    }


    // Summary:
    //     TableName
    public override string GetTableName()
    {
        return "CallEntry";
    }


    // Summary:
    //     Transforms a data record object to an EvidenceStore call record
    // Returns:
    //     EvidenceStore - call record
    // Params:
    //      [in]int index - index of current call in result set
    //      [in]IDataReader reader - DataReader object
    //      [in]ProfileRepository repository - repository that resolves the profile
    private static EvidenceStore Transform(int index, IDataReader reader, ProfileRepository repository)
    {
        string Hash = DataReaderExtensions.GetString(reader, "Hash");
        // The profile is loaded once per row, by the hash read from that row.
        ProfileRecord prof = repository.LoadProfile(Hash);
        EvidenceStore call = new EvidenceStore
        {
            Record = RecordQueries.GetRecord(prof.GetId())
        };
        call.AddInteger(ArtifactKind3.Kind0, index);
        call.AddEnum(ArtifactKind3.Kind3, (Enum)KeyAbstractionType.Hash);
        call.SetString(ArtifactKind3.Kind2, Hash);
        call.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        call.AddInteger(ArtifactKind3.Kind135, DataReaderExtensions.GetInt32(reader, "Duration"));
        call.SetDate(ArtifactKind3.Kind11, DataReaderExtensions.GetUtcDateTime(reader, "TimeUtc"));
        call.SetString(ArtifactKind3.Kind7, DataReaderExtensions.GetString(reader, "FromUin"));
        call.SetString(ArtifactKind3.Kind8, DataReaderExtensions.GetString(reader, "ToUin"));

        return call;
    }

    // Summary:
    //     Escapes a value for use inside a quoted SQL literal
    private static string EscapeLiteral(string value)
    {
        // Null passes through unchanged; each single quote is doubled, so a'b becomes a''b.
        return value == null ? null : value.Replace("'", "''");
    }

    // Summary:
    //     Gets data value by index
    // Returns:
    //     EvidenceStore
    // Params:
    //      [in]int index - call index (Prof.GUID in report)
    //      [in]KeyAbstractionType type - KeyAbstractionType
    //      [in]string hash - profile DB tag
    public override EvidenceStore FindEntry(int index, KeyAbstractionType type, string hash)
    {
        if (type == KeyAbstractionType.Hash)
        {
            // The hash has its quotes doubled before going inside the quoted literal; index is an
            // int, so it formats as digits only.
            string sql = string.Format(callSQLiteSqstrSelect, EscapeLiteral(hash), index);
            // Returns null when index is past the last entry for this hash.
            return ReadEntries(sql, r => Transform(index, r, this)).FirstOrDefault();
        }
        // Only hash lookups are supported; any other key type yields null.
        return null;
    }

    // Summary:
    //     Gets all call values of the current profile
    // Returns:
    //     IEnumerable<EvidenceStore>
    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        // Without a current profile the sequence is empty rather than an error.
        if (GetCurrentProfile() == null)
        {
            yield break;
        }

        int index = 0;
        string sql = string.Format(callSQLiteSqstr, EscapeLiteral(GetCurrentProfile().GetKey()));
        // The lambda captures the variable index, not its current value, so the number each record
        // gets depends on when ReadEntries calls the transform relative to the increment below.
        foreach (var itm in ReadEntries(sql, r => Transform(index, r, this)))
        {
            index++;
            yield return itm;
        }
    }
}
